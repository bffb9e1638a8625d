using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.Server.DataModels;
using ValbeZa.Plugins.TelteNor;
using System.Xml;
using System.Xml.Linq;
using MobileNotifierTargets;

namespace MobileNotifierPreferences
{
    /// <summary>
    /// Mobile notification settings with one iOS target and one Android target, both enabled on
    /// creation.
    /// </summary>
    internal sealed class NotifiersSettings
    : IMobileNotifiersSettings
    {
        private readonly IMobileNotifierSettings _iosNotifier;
        private readonly IMobileNotifierSettings _androidNotifier;
        private bool m_execution;
        private bool m_priceAlerts;
        private bool m_indicatorAlerts;
        private bool m_alerts;
        private bool m_connectionStatusChange;

        //Returns a list of all available notifiers
        public IList<IMobileNotifierSettings> Notifiers => new[]
        {
            _iosNotifier,
            _androidNotifier,
        };

        /// <summary>
        /// Which kinds of event go to the devices.
        /// </summary>
        public bool IsExecutions
        {
            get => m_execution;
            set => m_execution = value;
        }

        public bool IsPriceAlerts
        {
            get => m_priceAlerts;
            set => m_priceAlerts = value;
        }

        public bool IsIndicatorAlerts
        {
            get => m_indicatorAlerts;
            set => m_indicatorAlerts = value;
        }

        public bool IsTimeAlerts
        {
            get => m_alerts;
            set => m_alerts = value;
        }

        public bool IsConnectionStatusChange
        {
            get => m_connectionStatusChange;
            set => m_connectionStatusChange = value;
        }

        /// <summary>
        /// True when a target is enabled and has the device it sends to.
        /// </summary>
        public bool IsAnyNotifierAvailable()
        {
            return Notifiers.Any(n => n.IsEnabled && !string.IsNullOrEmpty(n.Target.DeviceId));
        }

        /// <summary>
        /// Reads back what SaveSettings wrote: the event kinds' flags, and each target from the element of its
        /// device type. A missing element leaves its value as it is.
        /// </summary>
        public void LoadSettings(XmlDocument doc, XmlNode node)
        {
            m_execution = ReadFlag(node, nameof(IsExecutions), m_execution);
            m_priceAlerts = ReadFlag(node, nameof(IsPriceAlerts), m_priceAlerts);
            m_indicatorAlerts = ReadFlag(node, nameof(IsIndicatorAlerts), m_indicatorAlerts);
            m_alerts = ReadFlag(node, nameof(IsTimeAlerts), m_alerts);
            m_connectionStatusChange = ReadFlag(node, nameof(IsConnectionStatusChange), m_connectionStatusChange);
            foreach (MobileNotifierTarget notifier in Notifiers)
                if (node[notifier.Target.DeviceType.ToString()] != null)
                    notifier.LoadSettings(node[notifier.Target.DeviceType.ToString()]);
        }

        /// <summary>
        /// Writes the event kinds' flags as "true" or "false", then one element per target, named after its
        /// device type.
        /// </summary>
        public void SaveSettings(XmlNode node)
        {
            var doc = node.OwnerDocument;
            WriteFlag(node, nameof(IsExecutions), m_execution);
            WriteFlag(node, nameof(IsPriceAlerts), m_priceAlerts);
            WriteFlag(node, nameof(IsIndicatorAlerts), m_indicatorAlerts);
            WriteFlag(node, nameof(IsTimeAlerts), m_alerts);
            WriteFlag(node, nameof(IsConnectionStatusChange), m_connectionStatusChange);
            foreach (MobileNotifierTarget notifier in Notifiers)
            {
                var element = doc.CreateElement(notifier.Target.DeviceType.ToString());
                notifier.SaveSettings(element);
                node.AppendChild(element);
            }
        }

        private static void WriteFlag(XmlNode node, string name, bool value)
        {
            var element = node.OwnerDocument.CreateElement(name);
            element.InnerText = value ? "true" : "false";
            node.AppendChild(element);
        }

        private static bool ReadFlag(XmlNode node, string name, bool value)
        {
            return node[name] != null ? node[name].InnerText == "true" : value;
        }

        public static void LoadSettingsElement(XElement element)
        {
        }

        #region constructor
        public NotifiersSettings()
        {
            // Both targets start enabled, without a device until the settings give one.
            _iosNotifier = new MobileNotifierTarget(MobileDeviceType.iOS) { IsEnabled = true };
            _androidNotifier = new MobileNotifierTarget(MobileDeviceType.Android) { IsEnabled = true };

            m_execution = true;
            m_priceAlerts = true;
            m_indicatorAlerts = true;
            m_alerts = true;
            m_connectionStatusChange = true;
        }
        #endregion
    }
}
