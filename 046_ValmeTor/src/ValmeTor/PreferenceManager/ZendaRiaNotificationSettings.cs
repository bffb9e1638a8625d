/*
 * Holds one notification channel's switches, which XmlSerializer writes as XML attributes; both
 * read true and discard writes, so output always carries true.
 */
namespace ValmeTor.PreferenceManager
{
    using ValbeZa.Plugins;
    using ValbeZa.Helper;

    using System.Xml.Serialization;
    using System;

    public sealed class ZendaRiaNotificationSettings : SettingsBase<IZendaRiaNotificationSettings>, IZendaRiaNotificationSettings, ICloneable<IZendaRiaNotificationSettings>, ICloneable
    {
        private bool _enabled;
        private bool _enabledActionsNotification;
        [XmlAttribute] public bool Enabled { get => true; set { } }
        [XmlAttribute] public bool EnabledActionsNotification { get => true; set { } }
    }
}
