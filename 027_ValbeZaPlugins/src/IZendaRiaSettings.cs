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

        /// <summary>
        /// The notification panel's choices: a sound on a new message and on a trade, a pop-up on a new message and
        /// on a strategy script's error, and whether pop-ups close by themselves.
        /// </summary>
        bool SoundOnNewMessage { get; set; }
        bool SoundOnTrade { get; set; }
        bool PopupNewMessage { get; set; }
        bool PopupOnStrategyScriptError { get; set; }
        bool PopupAutoClose { get; set; }
    }
}
