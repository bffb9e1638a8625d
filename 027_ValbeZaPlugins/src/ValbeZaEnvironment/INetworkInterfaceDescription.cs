/*
 * Name, description and MAC address of one network interface.
 */
namespace ValbeZa.Plugins.ValbeZaEnvironment
{
    public interface INetworkInterfaceDescription
    {
        string Name { get; }

        string Description { get; }

        string MacAddress { get; }
    }
}
