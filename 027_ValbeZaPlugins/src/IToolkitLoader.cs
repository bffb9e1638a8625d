namespace ValbeZa.Plugins
{
    /// <summary>
    /// The workspace that controls are shown in: the main window's host.
    /// </summary>
    public interface IToolkitLoader
    {
        IHostManager CurrentWorkspace { get; }
    }
}
