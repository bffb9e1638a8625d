using System.Configuration;

namespace ValbeZa.ZendaRia.Properties
{
    /// <summary>
    /// The community plug-in's own user settings (the settings page's check boxes and the video settings).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// The video settings as JSON (YouTubeSettings).
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("{}")]
        public string YoutubeSettings
        {
            get { return (string)this[nameof(YoutubeSettings)]; }
            set { this[nameof(YoutubeSettings)] = value; }
        }

        /// <summary>
        /// Meeting boards are of the service's development server.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IsDevelopmentServer
        {
            get { return (bool)this[nameof(IsDevelopmentServer)]; }
            set { this[nameof(IsDevelopmentServer)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool RestoreLayout
        {
            get { return (bool)this[nameof(RestoreLayout)]; }
            set { this[nameof(RestoreLayout)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool RestoreMinimizedEmbeddedWindows
        {
            get { return (bool)this[nameof(RestoreMinimizedEmbeddedWindows)]; }
            set { this[nameof(RestoreMinimizedEmbeddedWindows)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool Traderspaces
        {
            get { return (bool)this[nameof(Traderspaces)]; }
            set { this[nameof(Traderspaces)] = value; }
        }
    }
}
