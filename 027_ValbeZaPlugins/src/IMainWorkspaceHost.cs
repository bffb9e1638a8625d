/*
 * Workspace item that opens named windows hosting a control, closes all items, and reports
 * termination.
 */
namespace ValbeZa.Plugins
{
    public interface IMainWorkspaceHost : IWorkspaceItem
    {
        bool IsTerminating { get; }
        /// <summary>
        /// The settings overload adds CreateWindowSettings; both return the window host.
        /// </summary>
        IWindowControlHost CreateWindow(IControl control, string name);
        IWindowControlHost CreateWindow(IControl control, string name, CreateWindowSettings settings);
        void CloseAllWorkspaceItems();
    }
}
