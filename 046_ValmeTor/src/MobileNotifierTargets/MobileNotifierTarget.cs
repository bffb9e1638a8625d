/*
 * Pairs an enabled flag with a device descriptor for one device type. SaveSettings writes both as
 * child elements named IsEnabled and DeviceId, and LoadSettings reads them back. A missing id is
 * written as empty text, and the descriptor's setter turns that text back into null.
 */
using System;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Server.DataModels;
using ValbeZa.Plugins.TelteNor;
using System.Xml;
using MobileDeviceDescriptors;

namespace MobileNotifierTargets
{
    internal sealed class MobileNotifierTarget : IMobileNotifierSettings, ICloneable<IMobileNotifierSettings>, System.ICloneable
    {
        /// <summary>
        /// Always a MobileDeviceDescriptor, created in the constructor. LoadSettings depends on
        /// this when it casts to set the device id.
        /// </summary>
        private readonly IMobileNotifierDesc m_target;
        private bool m_enabled;

        public MobileNotifierTarget(MobileDeviceType deviceType)
        {
            m_target = new MobileDeviceDescriptor(deviceType);
        }

        public bool IsEnabled
        {
            get => m_enabled;
            set => m_enabled = value;
        }

        public IMobileNotifierDesc Target => m_target;

        public IMobileNotifierSettings Clone()
        {
            return new MobileNotifierTarget(this.Target.DeviceType) { IsEnabled = IsEnabled };
        }

      object System.ICloneable.Clone()
      {
         return Clone();
      }

        public override bool Equals(object obj)
        {
            // Only the device ids are compared, so device type and enabled flag play no part; two
            // null ids count as equal and hash to 0.
            return obj is MobileNotifierTarget other && string.Equals(Target.DeviceId, other.Target.DeviceId);
        }

        public override int GetHashCode()
        {
            return Target.DeviceId?.GetHashCode() ?? 0;
        }

        /// <summary>
        /// Reads back the enabled flag and the device id SaveSettings wrote.
        /// </summary>
        public void LoadSettings(XmlNode node)
        {
            if (node[nameof(IsEnabled)] != null)
                m_enabled = node[nameof(IsEnabled)].InnerText == "true";
            // nameof(Target.DeviceId) gives "DeviceId", the same element name that SaveSettings
            // writes.
            if (node[nameof(Target.DeviceId)] != null)
                ((MobileDeviceDescriptor)m_target).DeviceId = node[nameof(Target.DeviceId)].InnerText;
        }

        /// <summary>
        /// Writes the enabled flag and the device id (empty for none) as child elements of the node.
        /// </summary>
        public void SaveSettings(XmlNode node)
        {
            var enabled = node.OwnerDocument.CreateElement(nameof(IsEnabled));
            enabled.InnerText = m_enabled ? "true" : "false";
            node.AppendChild(enabled);
            var deviceId = node.OwnerDocument.CreateElement(nameof(Target.DeviceId));
            deviceId.InnerText = Target.DeviceId ?? "";
            node.AppendChild(deviceId);
        }
    }
}
