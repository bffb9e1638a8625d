/*
 * Distinguishes two kinds of resource, process or service, stored in one byte.
 */
namespace ValbeZa.Helper.CustomerPcInfo
{
    public enum ResourceType : byte
    { Process, Service }
}
