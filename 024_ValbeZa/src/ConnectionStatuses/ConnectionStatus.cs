using ValbeZa.Plugins.Json;
using Newtonsoft.Json;

namespace ConnectionStatuses
{
    /// <summary>
    /// Serialized as camel-case strings, so JSON holds "online" rather than 5; renaming a member
    /// changes the wire format.
    /// </summary>
    [JsonConverter(typeof(StringCamelCaseEnumConverter))]
    internal enum ConnectionStatus
    {
        Offline = 0,
        Pending = 1,
        Rejected = 2,
        Accepted = 3,
        Reconnecting = 4,
        Online = 5,
    }
}
