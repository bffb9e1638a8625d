/*
 * Describes a board workspace that exposes its group session, client manager and group host,
 * checks asynchronously whether permission management is allowed, wraps async operations with an
 * optional control, and sets the workspace state.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.ZendaRia.Controls.Board;

namespace BoardWorkspace;

internal interface IBoardWorkspace
{
    ZendaRiaGroups.IZendaRiaGroupSession YardGroup { get; }
    BoardHost.ClientManager Manager { get; }
    ZendaRiaHosts.IZendaRiaGroupHost Connection { get; }
    Task<bool> IsPermissionManagementAllowedAsync();
    /// <summary>
    /// The control parameter defaults to null, so callers can decorate an operation without passing
    /// a control.
    /// </summary>
    Task DecorateAsyncOperation(Func<Task> operation, Control control = null);
    void SetWorkspaceState(ZendaRiaBoardWorkspaceState state);
}
