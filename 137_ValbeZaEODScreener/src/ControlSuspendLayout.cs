using System;
using System.Windows.Forms;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Suspends a control's layout for the life of a using block; a null control is left alone.
    /// </summary>
    internal sealed class ControlSuspendLayout : IDisposable
    {
        private readonly Control _control;

        public ControlSuspendLayout(Control control)
        {
            _control = control;
            _control?.SuspendLayout();
        }

        public void Dispose()
        {
            _control?.ResumeLayout();
        }
    }
}
