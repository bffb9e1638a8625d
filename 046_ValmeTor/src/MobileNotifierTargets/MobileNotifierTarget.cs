using System;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Server.DataModels;
using ValbeZa.Plugins.TelteNor;
using System.Xml;
using MobileDeviceDescriptors;

namespace MobileNotifierTargets
{
    /// <summary>
    /// One mobile device type together with its enabled flag.
    /// </summary>
    internal sealed class MobileNotifierTarget : IMobileNotifierSettings, ICloneable<IMobileNotifierSettings>, System.ICloneable
    {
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
            // Copies the device type and the enabled flag; the new descriptor's device id is not
            // copied.
            return new MobileNotifierTarget(this.Target.DeviceType) { IsEnabled = IsEnabled };
        }

      object System.ICloneable.Clone()
      {
         return Clone();
      }

        public override bool Equals(object obj)
        {
            // Equality uses only the device id. With two null ids, iOS and Android targets compare
            // equal.
            return obj is MobileNotifierTarget other && string.Equals(Target.DeviceId, other.Target.DeviceId);
        }

        public override int GetHashCode()
        {
            // A null id hashes to 0, which keeps this consistent with Equals treating two null ids
            // as equal.
            return Target.DeviceId?.GetHashCode() ?? 0;
        }

      public void LoadSettings(XmlNode node)
        {
        }

        public void SaveSettings(XmlNode node)
        {
        }
    }
}
