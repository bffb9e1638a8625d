using System;
using System.Runtime.Serialization;
using ValbeZa.Core.AlroniaMainService;
using ValbeZa.Plugins.TelteNor;
using ValbeZa.Server.DataModels;
using MessagePriority = ValbeZa.Plugins.TelteNor.MessagePriority;

namespace ValbeZa.Core.Srv
{
    /// <summary>
    /// Base of the messages the main service sends (chart, watch list, portfolio, generic,
    /// activation); the local message store keeps them.
    /// </summary>
    [DataContract(Name = "ValbeZaMessage", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels", IsReference = true)]
    internal class ValbeZaMessage : Event
    {
        [DataMember] public long id;
        [DataMember] public string name;
        [DataMember] public string html;
        [DataMember] public string url;
        [DataMember] public MessagePriority priority;
        [DataMember] public DateTime timestamp;
        [DataMember] public MessagePayloadAction payloadAction;

        /// <summary>
        /// The row the message store keeps for the message: open, nothing pending.
        /// </summary>
        public MessagePersist CreatePersistObj()
        {
            return new MessagePersist { _id = id, timestamp = timestamp, priority = priority, name = name, html = html, url = url, up_to_date = true };
        }
    }
}
