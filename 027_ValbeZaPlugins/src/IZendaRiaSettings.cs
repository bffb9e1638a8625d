namespace ValbeZa.Plugins
{
    /// <summary>
    /// Root of the community module settings; cloneable as a whole so a settings dialog can work on
    /// a copy.
    /// </summary>
    public interface IZendaRiaSettings : ICloneable<IZendaRiaSettings>
    {
        IZendaRiaNotificationsSettings NotificationsSettings { get; }
        IZendaRiaAnalyticsSettings AnalyticsSettings { get; }
        IZendaRiaChatSettings ChatSettings { get; }
        IZendaRiaVideoConferenceSettings VideoConferenceSettings { get; }
        IZendaRiaLaunchSettings LaunchSettings { get; }
        IChoopChatSettings ChoopChatSettings { get; }
        ISharingSettings Sharing { get; }
    }
}
