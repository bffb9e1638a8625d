using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.Helper.WMsFilters
{
    /// <summary>
    /// Watches the user's input to the windows it filters: a click on one of their buttons, or the Escape key
    /// pressed in them, makes it active.
    /// </summary>
    public sealed class UserInputMessageFilter : IMessageFilter, IDisposable
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_LBUTTONUP = 0x0202;
        private const int VK_ESCAPE = 0x1B;

        private readonly List<Control> _windows = new List<Control>();

        public UserInputMessageFilter()
        {
            Application.AddMessageFilter(this);
        }

        public bool Active { get; private set; }

        public event EventHandler ActiveChanged;

        /// <summary>
        /// Watches a window (a control, or the form a content window is); anything else is ignored.
        /// </summary>
        public void AddFilteredWindow(object window)
        {
            var control = window as Control;
            if (control != null && !_windows.Contains(control))
                _windows.Add(control);
        }

        public void RemoveFilteredWindow(object window)
        {
            _windows.Remove(window as Control);
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (Active || (m.Msg != WM_KEYDOWN && m.Msg != WM_LBUTTONUP))
                return false;
            var target = Control.FromHandle(m.HWnd);
            if (target == null || !_windows.Any(w => w == target || w.Contains(target)))
                return false;
            if (m.Msg == WM_KEYDOWN ? (int)m.WParam != VK_ESCAPE : !(target is ButtonBase))
                return false;
            Active = true;
            ActiveChanged?.Invoke(this, EventArgs.Empty);
            return false;
        }

        public void Dispose()
        {
            Application.RemoveMessageFilter(this);
            _windows.Clear();
        }
    }
}
