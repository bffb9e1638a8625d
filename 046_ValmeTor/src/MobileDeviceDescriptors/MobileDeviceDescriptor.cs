/*
 * Holds the device type and device id that one mobile notification target sends to. Equality
 * covers both fields, and the clone copies both fields.
 */
using System;
using ValbeZa.Plugins;
using ValbeZa.Server.DataModels;
using ValbeZa.Plugins.TelteNor;

namespace MobileDeviceDescriptors
{
   internal sealed class MobileDeviceDescriptor : IMobileNotifierDesc, ICloneable<IMobileNotifierDesc>, System.ICloneable
   {
      private MobileDeviceType m_DeviceType;
      private string m_DeviceId;

      public MobileDeviceDescriptor(MobileDeviceType deviceType)
      {
         m_DeviceType = deviceType;
      }

      public MobileDeviceType DeviceType
      {
         get { return m_DeviceType; }
         set { }
      }

      /// <summary>
      /// The device the notifications go to; null or empty for none.
      /// </summary>
      public string DeviceId
      {
         get { return m_DeviceId; }
         // Empty text is stored as null, so a device id loaded as "" reads back as null and
         // compares equal to an unset id.
         set { m_DeviceId = string.IsNullOrEmpty(value) ? null : value; }
      }

      public IMobileNotifierDesc Clone()
      {
         return new MobileDeviceDescriptor(DeviceType) { DeviceId = DeviceId };
      }

      object System.ICloneable.Clone()
      {
         return Clone();
      }

      public override bool Equals(object obj)
      {
         return obj is MobileDeviceDescriptor other
             && DeviceType.Equals(other.DeviceType)
             && string.Equals(DeviceId, other.DeviceId);
      }

      public override int GetHashCode()
      {
         // Hashes the same two fields that Equals compares, so equal descriptors get equal hashes.
         return new { DeviceType, DeviceId }.GetHashCode();
      }
   }
}
