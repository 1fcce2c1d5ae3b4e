// Plain stand-in for Gma.System.MouseKeyHook (a global Windows mouse hook, not served for this
// platform): the events exist so the program can subscribe, but no global hook is installed.
using System;
using System.Windows.Forms;

namespace Gma.System.MouseKeyHook
{
    public class MouseEventExtArgs : MouseEventArgs
    {
        public MouseEventExtArgs(MouseButtons button, int clicks, int x, int y, int delta) : base(button, clicks, x, y, delta) { }
    }

    public interface IKeyboardMouseEvents
    {
        event EventHandler<MouseEventExtArgs> MouseDownExt;
    }

    public static class Hook
    {
        private class GlobalHook : IKeyboardMouseEvents
        {
            public event EventHandler<MouseEventExtArgs> MouseDownExt { add { } remove { } }
        }

        public static IKeyboardMouseEvents GlobalEvents() => new GlobalHook();
    }
}
