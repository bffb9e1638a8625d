/*
 * Holds mobile-notification settings and a device descriptor for the plugin layer.
 * MobileNotifiersSettings reports every alert category as enabled and has no notifier list. Its
 * XML save, load and parse methods leave their inputs untouched. MobileNotifierDescriptor keeps a
 * device type fixed at construction and compares instances by device type and device id.
 */
namespace MobileNotifications
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Linq;

    using ValbeZa.Plugins;

    using ValbeZa.Server.DataModels;

    internal sealed class MobileNotifiersSettings : IMobileNotifiersSettings
    {
        private IMobileNotifierSettings _firstNotifier;
        private IMobileNotifierSettings _secondNotifier;
        private bool _isExecutions;
        private bool _isPriceAlerts;

        private bool _isIndicatorAlerts;
        private bool _isTimeAlerts;
        private bool _isConnectionStatusChange;

        #region Properties

        public IList<IMobileNotifierSettings> Notifiers => null;
        public bool IsExecutions { get => true; set { } }
        public bool IsPriceAlerts { get => true; set { } }
        public bool IsIndicatorAlerts { get => true; set { } }
        public bool IsTimeAlerts { get => true; set { } }
        public bool IsConnectionStatusChange { get => true; set { } }

        #endregion

        #region Methods
        /// <summary>
        /// Answers true without looking at either notifier field.
        /// </summary>
        public bool IsAnyNotifierAvailable()
        {
            return true;
        }

        /// <summary>
        /// Writes nothing into document or node, so a save followed by LoadSettings changes neither
        /// the XML nor this object.
        /// </summary>
        public void SaveSettings(XmlDocument document, XmlNode node)
        {
        }

        public void LoadSettings(XmlNode node)
        {
        }

        public static void ParseSettings(XElement element)
        {
        }
        #endregion

    }

    namespace Devices
    {
        using Microsoft.VisualBasic;
        using ValbeZa.Plugins.TelteNor;

        internal sealed class MobileNotifierDescriptor : IMobileNotifierDesc, ICloneable<IMobileNotifierDesc>, ICloneable
        {
            private MobileDeviceType _deviceType;
            private string _deviceId;

            #region IMobileNotifierDesc

            /// <summary>
            /// The getter returns the value set by the constructor and assignments are dropped, so
            /// each instance keeps one device type for its lifetime.
            /// </summary>
            public MobileDeviceType DeviceType { get => _deviceType; set { } }

            #endregion

            public MobileNotifierDescriptor(MobileDeviceType deviceType)
            {
                _deviceType = deviceType;
            }

            #region IMobileNotifierDesc

            public string DeviceId { get => null; set { } }

            #endregion

            #region IMobileNotifierDesc

            /// <summary>
            /// Returns default, which is a null reference, instead of a copy; the ICloneable
            /// overload below does the same.
            /// </summary>
            public IMobileNotifierDesc Clone()
            {
                return default;
            }

            #endregion

            #region ICloneable

            object ICloneable.Clone()
            {
                return default;
            }
            #endregion

            #region Methods
            /// <summary>
            /// Two descriptors are equal when their device types match and their ids match
            /// ordinally; string.Equals counts two null ids as equal, so descriptors that differ
            /// only in type compare unequal.
            /// </summary>
            public override bool Equals(object obj)
            {
                return obj is MobileNotifierDescriptor other
                    && other._deviceType == _deviceType
                    && string.Equals(other._deviceId, _deviceId);
            }
            /// <summary>
            /// A constant hash still gives equal objects the same hash, so hash-based collections
            /// end up calling Equals on every entry that is compared.
            /// </summary>
            public override int GetHashCode()
            {
                return 0;
            }
            #endregion
        }
    }
}
