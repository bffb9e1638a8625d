using System.Runtime.Serialization;

namespace ValbeZa.Core.Srv
{
    /// <summary>
    /// Base of the messages the main service sends (chart, watch list, portfolio, generic,
    /// activation); the local message store keeps them.
    /// </summary>
    [DataContract]
    internal class ValbeZaMessage
    {
    }
}
