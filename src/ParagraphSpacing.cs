/*
 * Sets an exact line height on rich text boxes by sending EM_SETPARAFORMAT with only the
 * line-spacing mask bit. This affects the paragraphs in each box's current selection and leaves
 * their other paragraph settings unchanged.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Tool.Handler;
using Tool.Models;

namespace Tool.MainForm
{
    internal class ParagraphSpacing
    {
        public const int WM_USER = 0x0400;
        public const int EM_GETPARAFORMAT = WM_USER + 61;
        public const int EM_SETPARAFORMAT = WM_USER + 71;
        public const long MAX_TAB_STOPS = 32;
        public const uint PFM_LINESPACING = 0x100;

        private static void SetLineSpacing(RichTextBox ctl, int dyLineSpacing)
        {
            ParaFormat fmt = new ParaFormat();
            fmt.cbSize = Marshal.SizeOf(fmt);
            // Rule 4 makes dyLineSpacing the exact distance between lines, in twips.
            fmt.bLineSpacingRule = 4;
            fmt.dyLineSpacing = dyLineSpacing;
            fmt.dwMask = PFM_LINESPACING;
            NativeMethods.SendMessage(new System.Runtime.InteropServices.HandleRef(ctl, ctl.Handle), EM_SETPARAFORMAT, 4, ref fmt);
        }

        internal static void ApplyLineSpacingAll(int lh, params RichTextBox[] param)
        {
            foreach (RichTextBox rtb in param)
            {
                // Converts pixels to twips at 96 DPI: 1440 / 96 = 15, so an lh of 20 gives 300
                // twips.
                SetLineSpacing(rtb, lh * 15);
            }
        }
    }
}
