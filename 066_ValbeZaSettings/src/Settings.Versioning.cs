using ValbeZa.Plugins.Configuration;

namespace ValbeZa.Settings
{
    /// <summary>
    /// The settings the version checker reads: the version last offered for update and the release channel followed.
    /// </summary>
    public sealed partial class Settings
    {
        public static FileSettingsGroup FileSettings { get; } = new FileSettingsGroup();

        public static GeneralSettingsGroup GeneralSettings { get; } = new GeneralSettingsGroup();

        public sealed class FileSettingsGroup
        {
            public FileManagerSettings FileManager { get; } = new FileManagerSettings();
        }

        public sealed class FileManagerSettings
        {
            public ValbeZaVersionConfiguration UpdateVersion { get; set; }
        }

        public sealed class GeneralSettingsGroup
        {
            public ReleaseChannel ReleaseChannel { get; set; } = ReleaseChannel.Stable;
        }
    }
}
