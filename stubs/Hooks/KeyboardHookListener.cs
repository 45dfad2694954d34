// Stand-in for MouseKeyboardActivityMonitor's global keyboard hook (an OS-wide hook is a host facility).
// Raises KeyDown for the key presses that reach this program's own windows, through a message filter.
using System;
using System.Windows.Forms;
using MouseKeyboardActivityMonitor.WinApi;

namespace MouseKeyboardActivityMonitor
{
    public class KeyboardHookListener : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;
        private bool enabled;

        public KeyboardHookListener(GlobalHooker hooker)
        {
        }

        public event KeyEventHandler KeyDown;

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (value && !enabled)
                {
                    Application.AddMessageFilter(this);
                }
                else if (!value && enabled)
                {
                    Application.RemoveMessageFilter(this);
                }
                enabled = value;
            }
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN)
            {
                KeyEventArgs e = new KeyEventArgs((Keys)(m.WParam.ToInt64() & 0xFFFF) | Control.ModifierKeys);
                KeyDown?.Invoke(this, e);
                return e.Handled;
            }
            return false;
        }
    }
}

namespace MouseKeyboardActivityMonitor.WinApi
{
    /// <summary>Marks the listener as a global one; the stand-in needs nothing from it.</summary>
    public class GlobalHooker
    {
    }
}
