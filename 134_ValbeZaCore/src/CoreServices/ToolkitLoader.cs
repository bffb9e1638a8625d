using ValbeZa.Plugins;

namespace ValbeZa.Core.CoreServices
{
    /// <summary>
    /// The current workspace is the main window's host.
    /// </summary>
    internal sealed class ToolkitLoader : IToolkitLoader
    {
        private readonly ICore _core;

        public ToolkitLoader(ICore core)
        {
            _core = core;
        }

        public IHostManager CurrentWorkspace
        {
            get { return _core.GuiManager?.HostManager; }
        }
    }
}
