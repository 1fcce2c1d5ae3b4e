/*
 * Installs a global mouse hook and passes each mouse-down position to the callbacks in a shared
 * MouseHookState. The last-added callback is asked first, and the first to return true stops the
 * rest. The state starts with no list, so clicks are ignored until a caller assigns MouseHandlers.
 */
using DwrUtility;
using System.Windows.Forms;
using Gma.System.MouseKeyHook;
using Tool.Handler;
using Tool.Models;

namespace Tool.MainForm
{
    class MouseHookService
    {
        #region InitHook
        static internal void Init()
        {
            var events = Hook.GlobalEvents();
            events.MouseDownExt += (a, b) =>
            {
                if (Current?.MouseHandlers == null||Current.MouseHandlers.Count==0)
                {
                    return;
                }

                var handlers = Current.MouseHandlers;
                var count = handlers.Count;
                // Walks from the end, so with three handlers index 2 is asked before index 0.
                for (int i = count - 1; i >= 0; i--)
                {
                    var handled = handlers[i](b.X, b.Y);
                    if (handled)
                    {
                        break;
                    }
                }
            };
        }

        static internal MouseHookState State => Current;

        static MouseHookState Current { get; } = new MouseHookState();
        #endregion
    }
}
