namespace ValbeZa.Settings
{
    using global::System;
    using global::System.IO;

    /// <summary>
    /// The platform's default folders and files: the user's own under Documents\ValbeZa, the data
    /// and caches under the local application data folder, the shipped ones beside the program.
    /// </summary>
    internal static class PathTools
    {
        /// <summary>
        /// The ValmeTor folder beside the program.
        /// </summary>
        public static string GetValmeTorDir()
        {
            return Path.Combine(System.ExecutableDir, "ValmeTor");
        }

        internal static class System
        {
            public static string ExecutableDir => AppDomain.CurrentDomain.BaseDirectory;

            public static string UserDirectory =>
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "ValbeZa");

            public static string DataDirectory =>
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ValbeZa");

            public static string UserTemplates => Path.Combine(UserDirectory, "Templates");
            public static string UserWorkspaces => Path.Combine(UserDirectory, "Workspaces");
            public static string UserSounds => Path.Combine(UserDirectory, "Sounds");
            public static string UserSkins => Path.Combine(UserDirectory, "Skins");
            public static string UserTechnicalAnalysisDir => Path.Combine(UserDirectory, "TechnicalAnalysis");
            public static string UserCodeDir => Path.Combine(UserDirectory, "UserCode");
            public static string UserImportedPackagesDir => Path.Combine(UserDirectory, "ImportedPackages");
            public static string ExternalInstrumentsListsDir => Path.Combine(UserDirectory, "InstrumentsLists");
            public static string LogsDir => Path.Combine(UserDirectory, "Logs");

            public static string TempDirectory => Path.Combine(Path.GetTempPath(), "ValbeZa");
            public static string CacheDirectory => DataDirectory;
            public static string SystemSettingsFile => Path.Combine(DataDirectory, "SystemSettings.xml");

            /// <summary>
            /// The machine-wide folders shared by every user, beside the user's folders of the same kind.
            /// </summary>
            public static string ProgramDataDirectory =>
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ValbeZa");

            public static string ProgramDataSounds => Path.Combine(ProgramDataDirectory, "Sounds");
            public static string ProgramDataValmeTor => Path.Combine(ProgramDataDirectory, "ValmeTor");
            public static string ProgramDataUserCode => Path.Combine(ProgramDataDirectory, "UserCode");
            public static string ProgramDataTemplates => Path.Combine(ProgramDataDirectory, "Templates");
            public static string ProgramDataWorkspaces => Path.Combine(ProgramDataDirectory, "Workspaces");
            public static string ProgramDataSkins => Path.Combine(ProgramDataDirectory, "Skins");

            public static string SystemTechnicalAnalysisDir => Path.Combine(ExecutableDir, "TechnicalAnalysis");
            public static string UtilsDir => Path.Combine(ExecutableDir, "Utils");
            public static string HelpDir => Path.Combine(ExecutableDir, "Help");
            public static string FixDataDir => Path.Combine(ExecutableDir, "FixData");
        }
    }
}
