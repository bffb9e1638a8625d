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
        [DataMember] public ValbeZaMessageType MessageType { get; set; }
        [DataMember] public MessageStatus Status { get; set; }
        [DataMember] public string Source { get; set; }
        [DataMember] public Guid UniqueId { get; set; }
        [DataMember] public DateTime CreationTime { get; set; }
        [DataMember] public string MessageValue { get; set; }
        [DataMember] public string Details { get; set; }

        public ValbeZaMessage()
        {
        }

        /// <summary>
        /// The message an event of the service carries.
        /// </summary>
        protected ValbeZaMessage(ValbeZaMessageType type, MessageEvent e)
        {
            MessageType = type;
            id = e.Id;
            name = e.Name;
            html = e.Html;
            url = e.Url;
            timestamp = e.CreationTime;
            UniqueId = e.UniqueId;
            Source = e.Source;
            CreationTime = e.CreationTime;
            Status = e.Status;
            MessageValue = e.MessageValue;
            Details = e.Details;
        }

        /// <summary>
        /// The row the message store keeps for the message: open, nothing pending.
        /// </summary>
        public MessagePersist CreatePersistObj()
        {
            return new MessagePersist { _id = id, timestamp = timestamp, priority = priority, name = name, html = html, url = url, up_to_date = true };
        }
    }
}
