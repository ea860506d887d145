// Stand-in for the MouseKeyHook package, which no registry here serves. The real hook is
// system-wide and needs Windows; this one does the same work for the keys that reach this
// application, through a message filter. A handled key reaches no control.
using System;
using System.Windows.Forms;

namespace Gma.System.MouseKeyHook
{
    public interface IKeyboardMouseEvents : IDisposable
    {
        event KeyEventHandler KeyDown;
    }

    public static class Hook
    {
        public static IKeyboardMouseEvents GlobalEvents()
        {
            var events = new KeyFilter();
            Application.AddMessageFilter(events);
            return events;
        }

        private class KeyFilter : IKeyboardMouseEvents, IMessageFilter
        {
            public event KeyEventHandler KeyDown;

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != 0x100 && m.Msg != 0x104)
                    return false;
                var e = new KeyEventArgs((Keys)(int)m.WParam);
                KeyDown?.Invoke(this, e);
                return e.Handled;
            }

            public void Dispose()
            {
                Application.RemoveMessageFilter(this);
            }
        }
    }
}
