/*
 * Declares the user32 entry points for getting and releasing a window's device context, and
 * SendMessageW with a PARAFORMAT2 block passed by reference, along with that block's sequential
 * layout so it marshals field by field in the declared order.
 */
using System;
using System.Runtime.InteropServices;
using Tool.Models;

namespace Tool.Handler
{
    /// <summary>The Win32 calls the controls make.</summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// The returned handle has to go back through ReleaseDC with the same window handle once
        /// drawing is done.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        /// <summary>
        /// Passing lParam by ref marshals the struct as a pointer to a native copy and copies
        /// changes back after the call.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessageW")]
        internal static extern IntPtr SendMessage(HandleRef hWnd, int msg, int wParam, ref ParaFormat lParam);
    }
}

namespace Tool.Models
{
    /// <summary>Win32 PARAFORMAT2, as EM_SETPARAFORMAT takes it.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct ParaFormat
    {
        /// <summary>
        /// Win32 reads cbSize as the block's byte size, so it has to be set to Marshal.SizeOf of
        /// this struct before sending.
        /// </summary>
        public int cbSize;
        /// <summary>
        /// Only the fields whose bits are set in dwMask are read or written by the control.
        /// </summary>
        public uint dwMask;
        public short wNumbering;
        public short wReserved;
        public int dxStartIndent;
        public int dxRightIndent;
        public int dxOffset;
        public short wAlignment;
        public short cTabCount;
        /// <summary>
        /// The array is marshaled inline as exactly 32 ints, so it has to hold 32 elements.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public int[] rgxTabs;
        public int dySpaceBefore;
        public int dySpaceAfter;
        public int dyLineSpacing;
        public short sStyle;
        public byte bLineSpacingRule;
        public byte bOutlineLevel;
        public short wShadingWeight;
        public short wShadingStyle;
        public short wNumberingStart;
        public short wNumberingStyle;
        public short wNumberingTab;
        public short wBorderSpace;
        public short wBorderWidth;
        public short wBorders;
    }
}
