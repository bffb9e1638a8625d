using System.Collections.Generic;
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
        /// The getters here always return true, whatever was set; the setters only store into
        /// fields that are never read.
        /// </summary>
        public bool IsExecutions
        {
            get => true;
            set => m_execution = value;
        }

        public bool IsPriceAlerts
        {
            get => true;
            set => m_priceAlerts = value;
        }

        public bool IsIndicatorAlerts
        {
            get => true;
            set => m_indicatorAlerts = value;
        }

        public bool IsTimeAlerts
        {
            get => true;
            set => m_alerts = value;
        }

        public bool IsConnectionStatusChange
        {
            get => true;
            set => m_connectionStatusChange = value;
        }

        /// <summary>
        /// Always reports true, whatever the state of the targets.
        /// </summary>
        public bool IsAnyNotifierAvailable()
        {
            return true;
        }

        public void LoadSettings(XmlDocument doc, XmlNode node)
        {
        }

        public void SaveSettings(XmlNode node)
        {
        }

        public static void LoadSettingsElement(XElement element)
        {
        }

        #region constructor
        public NotifiersSettings()
        {
            // Both targets start enabled. Their device ids are never assigned, so both stay null.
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
