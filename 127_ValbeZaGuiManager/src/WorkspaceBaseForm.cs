/*
 * Base form that remembers its last normal-state bounds, so a workspace can save them even while
 * the window is maximised or minimised. Size and move events record Size and Location only in the
 * Normal state. The Workspace setters write both the remembered value and the real form property,
 * and WorkspaceWindowState passes straight through to WindowState.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using System.Runtime.CompilerServices;

namespace ValbeZa.GuiManager
{
    public class WorkspaceBaseForm : NForm
    {
        private Point workspaceLocation;
        private Size workspaceSize;
        private IContainer components;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected WorkspaceBaseForm()
        {
            InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return base.ProcessCmdKey(ref msg, keyData);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // While maximised, the stored size is not overwritten. An 800x600 window that is
            // maximised still reports 800x600, so a restore brings back the earlier normal size.
            if (WindowState == FormWindowState.Normal)
                workspaceSize = Size;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            if (WindowState == FormWindowState.Normal)
                workspaceLocation = Location;
        }

        internal Point WorkspaceLocation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return workspaceLocation; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The field is set directly because OnLocationChanged records only in the Normal
                // state. If the form is maximised, the value to save is still kept.
                workspaceLocation = value;
                Location = value;
            }
        }

        internal Size WorkspaceSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return workspaceSize; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                workspaceSize = value;
                Size = value;
            }
        }

        /// <summary>
        /// Unlike location and size there is no remembered copy, so the getter returns the live
        /// state, including Minimized.
        /// </summary>
        internal FormWindowState WorkspaceWindowState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.WindowState; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { WindowState = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on the explicit disposing path, not from a finalizer.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
