namespace ValbeZa.Plugins
{
    /// <summary>
    /// A workspace as window states name it: WorkspaceContext is the workspace's name.
    /// </summary>
    public sealed class WorkspaceContextInfo
    {
        public WorkspaceContextInfo(string workspaceContext)
        {
            WorkspaceContext = workspaceContext;
        }

        public string WorkspaceContext { get; }
    }
}
