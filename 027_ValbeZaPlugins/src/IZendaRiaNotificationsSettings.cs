namespace ValbeZa.Plugins
{
    /// <summary>
    /// Global notification switches plus separate settings for private, community and webinar
    /// messages.
    /// </summary>
    public interface IZendaRiaNotificationsSettings : ICloneable<IZendaRiaNotificationsSettings>
    {
        /// <summary>
        /// Notification enabled/disabled
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Show missing messages when received Tray event
        /// </summary>
        bool ShowMissingMessages { get; set; }

        /// <summary>
        /// Private messages notification settings
        /// </summary>
        IZendaRiaNotificationSettings PrivateMessagesSettings { get; }

        /// <summary>
        /// Community messages notification settings
        /// </summary>
        IZendaRiaNotificationSettings CommunityMessagesSettings { get; }

        /// <summary>
        /// Webinar messages notification settings
        /// </summary>
        IZendaRiaNotificationSettings WebinarMessagesSettings { get; }
    }
}
