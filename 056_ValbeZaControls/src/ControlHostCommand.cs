/*
 * Generic base for Nevron control-host commands that fixes the type of the hosted control through
 * T and returns that control already typed through HostedControl.
 */
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using System.Windows.Forms;

namespace ValbeZa.Controls
{
    public class ControlHostCommand<T> : NControlHostCommand
        where T : Control, new()
    {
        /// <summary>
        /// The control hosted in the command
        /// </summary>
        public T HostedControl
        {
            // The cast throws if the host holds a control of another type; an empty host gives
            // null.
            get { return (T)this.ContentHost.Control; }
        }

        public ControlHostCommand()
            : base()
        {
        }

        public ControlHostCommand(string text)
            : base (text)
        {
        }

        public ControlHostCommand(T guestControl, string text)
            : base(guestControl, text)
        {
        }

        private void InitializeHostedControl()
        {
        }
    }
}
