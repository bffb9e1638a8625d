using System;
using ValbeZa.Core.Srv;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;
using ValbeZa.Server.DataModels;
using MessagePriority = ValbeZa.Plugins.TelteNor.MessagePriority;

namespace ValbeZa.Core.AlroniaMainService
{
    /// <summary>
    /// A message of the service that the user is shown (chart, watch list, portfolio, generic).
    /// </summary>
    internal abstract class ServerMessage : ValbeZaMessage, IServerMessage
    {
        protected ServerMessage(ValbeZaMessageType type, MessageEvent e) : base(type, e)
        {
        }

        protected ServerMessage()
        {
        }

        /// <summary>
        /// A message that names new instruments has the core fetch them.
        /// </summary>
        public void SyncData(ICore core)
        {
            var count = this is ChartMessage chart ? chart.InstrumentCount : (this as WatchlistMessage)?.InstrumentCount ?? 0;
            if (count > 0)
                core.Instruments.DownloadAllAsync();
        }

        /// <summary>
        /// The message's time, sent in the service's time zone, as local time.
        /// </summary>
        public void AttachTimeZone(ICore core)
        {
            timestamp = CreationTime.ToValbeZaTimeZone(core.SystemVariables.ValbeZaTimeZone).ToLocalTime();
        }

        long IServerMessage.Id => id;
        string IServerMessage.Name => name;
        string IServerMessage.Html => html;
        string IServerMessage.Url => url;
        MessagePriority IServerMessage.Priority => priority;
        DateTime IServerMessage.Timestamp => timestamp;
        IMessageViewSize IServerMessage.ViewSize => new MessageViewSize();
        IServerMessagePayloadAction IServerMessage.PayloadAction => payloadAction == null ? null : new ServerMessagePayloadAction(payloadAction);
    }

    internal sealed class ChartMessage : ServerMessage
    {
        public ChartMessage(ChartEvent e) : base(ValbeZaMessageType.Chart, e)
        {
            InstrumentId = e.InstrumentId;
            InstrumentCount = e.InstrumentCount;
            IsServerInstrument = e.IsServerInstrument;
        }

        public long InstrumentId { get; private set; }

        public int InstrumentCount { get; private set; }

        /// <summary>
        /// The chart's instrument is one of the server's instruments.
        /// </summary>
        public bool IsServerInstrument { get; private set; }
    }

    internal sealed class WatchlistMessage : ServerMessage
    {
        public WatchlistMessage(WatchlistEvent e) : base(ValbeZaMessageType.Watchlist, e)
        {
            InstrumentCount = e.InstrumentCount;
        }

        public int InstrumentCount { get; private set; }
    }

    internal sealed class PortfolioMessage : ServerMessage
    {
        public PortfolioMessage(PortfolioEvent e) : base(ValbeZaMessageType.Portfolio, e)
        {
        }
    }

    internal sealed class GenericMessage : ServerMessage
    {
        public GenericMessage(GenericEvent e) : base(ValbeZaMessageType.Generic, e)
        {
            GenericType = e.GenericType;
        }

        public GenericMessageType GenericType { get; private set; }
    }

    /// <summary>
    /// What the service sent that it could not make into a message.
    /// </summary>
    internal sealed class InvalidMessage : ValbeZaMessage
    {
        public InvalidMessage(InvalidEvent e) : base(ValbeZaMessageType.Invalid, e)
        {
        }
    }

    /// <summary>
    /// An activation message is a message of the service about the accounts of an activation key.
    /// </summary>
    internal sealed partial class ActivationMessage : ServerMessage
    {
        public ActivationMessage(ActivationEvent e) : base(ValbeZaMessageType.Activation, e)
        {
            _details = e.Details;
            Action = e.Action;
            GroupingId = e.GroupingId;
            AccountKey = e.AccountKey;
        }

        /// <summary>
        /// The message as the account of a broker receives it.
        /// </summary>
        public ActivationMessage(DateTime creationTime, string source, string messageValue, string masterBroker, string details, ActivationMessageType action)
            : this(details)
        {
            MessageType = ValbeZaMessageType.Activation;
            CreationTime = creationTime;
            timestamp = creationTime;
            Source = source;
            MessageValue = messageValue;
            MasterBroker = masterBroker;
            base.Details = details;
            Action = action;
        }

        public ActivationMessageType Action { get; set; }

        /// <summary>
        /// The key of the accounts the message is for.
        /// </summary>
        public string GroupingId { get; private set; }

        public string AccountKey { get; private set; }

        public string MasterBroker { get; private set; }
    }
}
