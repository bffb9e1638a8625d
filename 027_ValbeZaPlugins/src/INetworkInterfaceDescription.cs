/*
 * Read-only name, description and MAC address of a single network interface.
 */
namespace ValbeZa.Plugins {
    public interface INetworkInterfaceDescription {
        string Name {
            get;
        }
        string Description {
            get;
        }
        string MacAddress {
            get;
        }
    }
}
