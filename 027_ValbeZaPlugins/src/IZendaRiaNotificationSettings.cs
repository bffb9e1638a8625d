using ValbeZa.Plugins;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Switches for one notification category; cloneable, so an edited copy can be thrown away.
    /// </summary>
    public interface IZendaRiaNotificationSettings : ICloneable<IZendaRiaNotificationSettings>
    {
        /// <summary>
        /// Notification enabled/disabled
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Notifications about Actions enabled/disabled
        /// </summary>
        bool EnabledActionsNotification { get; set; }
    }
}
