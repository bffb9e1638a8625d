namespace ValbeZa.Plugins
{
    /// <summary>
    /// The running core for the parts that reach it statically: the one that CoreInstanse holds.
    /// </summary>
    public static class Core
    {
        public static ICore Instance
        {
            get { return CoreInstanse.Current; }
        }

        /// <summary>
        /// The name of the open workspace.
        /// </summary>
        public static string WorkspaceName
        {
            get { return Instance?.GuiManager?.WorkspaceManager?.Workspace?.Name; }
        }

        /// <summary>
        /// The user's settings files kept per workspace.
        /// </summary>
        public static WorkspaceUserFiles File { get; } = new WorkspaceUserFiles();

        /// <summary>
        /// Full version of the installed platform.
        /// </summary>
        public static string PlatformLongVersion
        {
            get { return Instance?.InstallationDescription?.Version?.ToString(); }
        }

        /// <summary>
        /// The installed platform's framework data.
        /// </summary>
        public static PlattformData PlattformData { get; } = new PlattformData();

        /// <summary>
        /// The preferences the parts read statically.
        /// </summary>
        public static PreferenceFactory PreferenceFactory { get; } = new PreferenceFactory();

        /// <summary>
        /// Version of the running program.
        /// </summary>
        public static string ProductVersion
        {
            get { return System.Windows.Forms.Application.ProductVersion; }
        }

        /// <summary>
        /// Version of the operating system.
        /// </summary>
        public static string WindowsVersion
        {
            get { return System.Environment.OSVersion.Version.ToString(); }
        }

        /// <summary>
        /// The earliest time a setting or a cache mark holds: no time set.
        /// </summary>
        public static System.DateTime MinDate
        {
            get { return System.DateTime.MinValue; }
        }

        /// <summary>
        /// The folder of the recorded replay databases (Backtests in the data directory).
        /// </summary>
        public static string ReplayDataFolder
        {
            get { return System.IO.Path.Combine(Instance?.GetDataDirectory() ?? "", "Backtests"); }
        }

        /// <summary>
        /// Raised by PublishRemoveWsItem for the parts that show a plug-in's workspace item.
        /// </summary>
        public static event System.EventHandler<WsItemRemovedEventArgs> WsItemRemoved;

        /// <summary>
        /// Tells that the workspace item of the plug-in is gone.
        /// </summary>
        public static void PublishRemoveWsItem(System.Guid pluginId, string wsItem)
        {
            WsItemRemoved?.Invoke(null, new WsItemRemovedEventArgs(pluginId, wsItem));
        }
    }

    public sealed class WsItemRemovedEventArgs : System.EventArgs
    {
        public WsItemRemovedEventArgs(System.Guid pluginId, string wsItem)
        {
            PluginId = pluginId;
            WsItem = wsItem;
        }

        public System.Guid PluginId { get; }

        public string WsItem { get; }
    }

    /// <summary>
    /// The preferences the parts read statically, by the part they belong to; nothing stores them, so they hold
    /// their defaults for the session.
    /// </summary>
    public sealed class PreferenceFactory
    {
        public TradeManagerPreferences TradeManager { get; } = new TradeManagerPreferences();
    }

    public sealed class TradeManagerPreferences
    {
        /// <summary>
        /// Whether a saved trading state keeps the orders, executions and accounts beside the trades (on: a saved
        /// state restores whole).
        /// </summary>
        public bool SaveOrdersAndAccounts { get; set; } = true;
    }

    /// <summary>
    /// The installed platform: its framework version is the installation's version (0.0 before a core runs).
    /// </summary>
    public sealed class PlattformData
    {
        public System.Version CurrentFrameworkVersion
        {
            get { return Core.Instance?.InstallationDescription?.Version ?? new System.Version(0, 0); }
        }
    }
}
