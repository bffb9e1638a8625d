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
