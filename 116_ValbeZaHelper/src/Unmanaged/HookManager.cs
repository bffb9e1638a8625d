using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.Helper.Unmanaged
{
    /// <summary>
    /// Tells of mouse moves over the application's windows, whichever window has them (a message filter on the
    /// application's message loop), in screen coordinates. The filter is in place while MouseMove has handlers.
    /// </summary>
    public sealed class HookManager : IMessageFilter
    {
        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_NCMOUSEMOVE = 0x00A0;

        private static readonly Lazy<HookManager> _instance = new Lazy<HookManager>(() => new HookManager());
        private EventHandler<HookEventArgs> _mouseMove;

        public static HookManager Instance
        {
            get { return _instance.Value; }
        }

        private HookManager()
        {
        }

        public event EventHandler<HookEventArgs> MouseMove
        {
            add
            {
                if (_mouseMove == null)
                    Application.AddMessageFilter(this);
                _mouseMove += value;
            }
            remove
            {
                _mouseMove -= value;
                if (_mouseMove == null)
                    Application.RemoveMessageFilter(this);
            }
        }

        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            var handler = _mouseMove;
            if (handler != null && (m.Msg == WM_MOUSEMOVE || m.Msg == WM_NCMOUSEMOVE))
                handler(this, new HookEventArgs(Control.MousePosition));
            return false;
        }
    }
}
