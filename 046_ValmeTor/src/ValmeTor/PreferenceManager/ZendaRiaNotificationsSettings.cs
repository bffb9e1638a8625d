/*
 * Groups notification preferences: two top-level switches written as XML attributes, plus settings
 * for the private, community and webinar message channels. Each channel appears twice. One form is
 * an explicit interface property typed as the interface and excluded from JSON and XML. The other
 * is a concrete public property that serializers see. Both forms return default.
 */
namespace ValmeTor.PreferenceManager
{
    using ValbeZa.Plugins;
    using ValbeZa.Helper;

    using System;
    using System.Xml.Serialization;
    using Newtonsoft.Json;

    public sealed class ZendaRiaNotificationsSettings : SettingsBase<IZendaRiaNotificationsSettings>, IZendaRiaNotificationsSettings, ICloneable<IZendaRiaNotificationsSettings>, ICloneable
    {
        private bool _enabled;
        private bool _showMissingMessages;
        private ZendaRiaNotificationSettings _privateMessagesSettings;
        private ZendaRiaNotificationSettings _communityMessagesSettings;
        private ZendaRiaNotificationSettings _webinarMessagesSettings;
        [XmlAttribute] public bool Enabled { get => true; set { } }
        [XmlAttribute] public bool ShowMissingMessages { get => true; set { } }
        /// <summary>
        /// The ignore attributes keep this interface view out of JSON and XML output, so the
        /// concrete PrivateMessagesSettings property is the only serialized form of the channel.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        IZendaRiaNotificationSettings IZendaRiaNotificationsSettings.PrivateMessagesSettings { get => default; }
        public ZendaRiaNotificationSettings PrivateMessagesSettings { get => default; set { } }
        [XmlIgnore, JsonIgnore]
        IZendaRiaNotificationSettings IZendaRiaNotificationsSettings.CommunityMessagesSettings { get => default; }
        public ZendaRiaNotificationSettings CommunityMessagesSettings { get => default; set { } }
        [JsonIgnore, XmlIgnore]
        IZendaRiaNotificationSettings IZendaRiaNotificationsSettings.WebinarMessagesSettings { get => default; }
        public ZendaRiaNotificationSettings WebinarMessagesSettings { get => default; set { } }
    }
}
