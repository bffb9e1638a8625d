/*
 * Gathers every ZendaRia preference group into one root object that is serialized under the
 * ZendaRia XML element. Seven sub-settings each appear twice. One form is an explicit interface
 * property typed as the interface and excluded from JSON and XML. The other is a concrete public
 * property for serializers. All fourteen return default and drop assignments. The five sound and
 * popup flags are auto-properties and are the only members here that keep what is set.
 */
namespace ValmeTor.PreferenceManager
{
    using System.Xml.Serialization;

    using ValbeZa.Plugins;
    using ValbeZa.Helper;

    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// XmlRoot fixes the element name that XmlSerializer writes and expects on read, so renaming
    /// the class does not change the stored XML root.
    /// </summary>
    [XmlRoot("ZendaRia")]
    public sealed class ZendaRiaSettings : SettingsBase<IZendaRiaSettings>, IZendaRiaSettings, ICloneable<IZendaRiaSettings>, ICloneable
    {
        private ZendaRiaNotificationsSettings _notificationsSettings;
        private ZendaRiaAnalyticsSettings _analyticsSettings;
        private ZendaRiaChatSettings _chatSettings;
        private ZendaRiaVideoConferenceSettings _videoConferenceSettings;
        private ZendaRiaLaunchSettings _launchSettings;
        private ChoopChatSettings _choopChatSettings;
        private SocialNetworkSharingSettings _sharing;
        /// <summary>
        /// Both serializer ignores apply only to this interface-typed view; the public
        /// NotificationsSettings property is the one written to output.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore, XmlIgnore]
        IZendaRiaNotificationsSettings IZendaRiaSettings.NotificationsSettings { get => default; }
        public ZendaRiaNotificationsSettings NotificationsSettings { get => default; set { } }
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        IZendaRiaAnalyticsSettings IZendaRiaSettings.AnalyticsSettings { get => default; }
        public ZendaRiaAnalyticsSettings AnalyticsSettings { get => default; set { } }
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        IZendaRiaChatSettings IZendaRiaSettings.ChatSettings { get => default; }
        public ZendaRiaChatSettings ChatSettings { get => default; set { } }
        [Newtonsoft.Json.JsonIgnore, XmlIgnore]
        IZendaRiaVideoConferenceSettings IZendaRiaSettings.VideoConferenceSettings { get => default; }
        public ZendaRiaVideoConferenceSettings VideoConferenceSettings { get => default; set { } }
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        IZendaRiaLaunchSettings IZendaRiaSettings.LaunchSettings { get => default; }
        public ZendaRiaLaunchSettings LaunchSettings { get => default; set { } }
        [XmlIgnore, Newtonsoft.Json.JsonIgnore]
        IChoopChatSettings IZendaRiaSettings.ChoopChatSettings { get => default; }
        public ChoopChatSettings ChoopChatSettings { get => default; set { } }
        [Newtonsoft.Json.JsonIgnore, XmlIgnore]
        ISharingSettings IZendaRiaSettings.Sharing { get => default; }
        public SocialNetworkSharingSettings Sharing { get => default; set { } }
        /// <summary>
        /// These auto-properties start as false on construction and keep assigned values, so they
        /// survive a serialize and deserialize round trip.
        /// </summary>
        public bool SoundOnNewMessage { get; set; }
        public bool SoundOnTrade { get; set; }
        public bool PopupNewMessage { get; set; }
        public bool PopupOnStrategyScriptError { get; set; }
        public bool PopupAutoClose { get; set; }
    }
}
