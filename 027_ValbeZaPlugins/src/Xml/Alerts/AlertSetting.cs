/*
 * Base class for alert settings stored as XML attributes: the alert type, three notification
 * switches and the email and sound strings. The extension method reads the email string through
 * the IAlertSetting interface.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace ValbeZa.Plugins.Xml.Alerts
{
    // The settings keep their alerts as this base type; the disconnect alert is stored with its own fields.
    [XmlInclude(typeof(DisconnectAlertSettings))]
    public class AlertSettingBase : IAlertSetting
    {

        [XmlAttribute]
        public AlertType Type { set; get; }

        /// <summary>
        /// ShowMessageBox, PlaySound and SendEmail all start as true, so an attribute missing from
        /// the XML leaves that notification switched on.
        /// </summary>
        [XmlAttribute]
        public bool ShowMessageBox { get; set; } = true;

        [XmlAttribute]
        public bool PlaySound { get; set; } = true;

        [XmlAttribute]
        public bool SendEmail { get; set; } = true;

        [XmlAttribute]
        public string Emails { get; set; }

        [XmlAttribute]
        public string Sound { get; set; }

        [XmlIgnore]
        public IEnumerable<string> EmailsToSend { get; }
    }

    public static class AlertSettingsExtensions
    {
        /// <summary>
        /// Returns the stored Emails attribute string as it is.
        /// </summary>
        public static string GetEmailsOrDefault(this IAlertSetting settings, ICore core)
        {
            return settings.Emails;
        }
    }
}
