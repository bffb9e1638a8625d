namespace ValbeZa.Plugins
{
    /// <summary>
    /// The workspace that new windows are bound to (ICore.ContextManager).
    /// </summary>
    public sealed class WorkspaceContextManager
    {
        public WorkspaceContextManager(string activeWorkspaceName)
        {
            ActiveWorkspace = new WorkspaceContextInfo(activeWorkspaceName);
        }

        public WorkspaceContextInfo ActiveWorkspace { get; }
    }
}
