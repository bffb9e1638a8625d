/*
 * A Windows Forms user control that exposes a Nevron context menu and three commands to the
 * assembly, and frees its component container on disposal.
 */
using System.Windows.Forms;

namespace App.Controls
{
    internal class ContextMenuPanel : UserControl
    {
        private System.ComponentModel.IContainer components;

        internal Nevron.UI.WinForm.Controls.NContextMenu MainContextMenu;

        internal Nevron.UI.WinForm.Controls.NCommand PrimaryCommand;

        internal Nevron.UI.WinForm.Controls.NCommand SecondaryCommand;

        internal Nevron.UI.WinForm.Controls.NCommand TertiaryCommand;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ContextMenuPanel()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool a)
        {
            // Components are released only when a is true (explicit disposal), and a null
            // container is skipped.
            if (a && components != null)
            {
                components.Dispose();
            }
            // Runs in every case, so the control's own resources are still freed.
            base.Dispose(a);
        }
    }
}
