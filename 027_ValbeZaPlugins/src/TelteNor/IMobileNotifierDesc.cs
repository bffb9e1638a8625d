/*
 * A cloneable target for mobile notifications: device type and device id.
 */
using ValbeZa.Server.DataModels;

namespace ValbeZa.Plugins.TelteNor
{
    public interface IMobileNotifierDesc : ICloneable<IMobileNotifierDesc>
    {
        MobileDeviceType DeviceType { get; }

        string DeviceId { get; }

    }
}
