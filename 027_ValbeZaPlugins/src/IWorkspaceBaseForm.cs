/*
 * Form that exposes its control box size and border width in pixels as integers. It raises the new
 * FormWindowState directly as its event argument.
 */
using System;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    public interface IWorkspaceBaseForm
    {
        int ControlBoxWidth { get; }
        int ControlBoxHeight { get; }
        int FormBorderWidth { get; }

        event EventHandler<FormWindowState> WindowsStateChanged;
    }
}
