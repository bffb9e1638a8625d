/*
 * Adapts a stored ValbeZaMessage to the IServerMessage interface. Most fields pass straight
 * through, and the wrapper adds a mutable status, a source tag, a lazily parsed body and a
 * priority rule. Consumers read the message through the interface members. Body is parsed from the
 * html field once and then reused, and Priority falls back to the body when the id is -1. Equality
 * and hashing both look at the timestamp alone.
 */
#region

using System;
using ValbeZa.Plugins.TelteNor;
using ValbeZa.Plugins.Utils;
using ValbeZa.Helper;
using ValbeZa.Server.DataModels;
using ValbeZa.Core.Srv;
using MessagePriority = ValbeZa.Plugins.TelteNor.MessagePriority;

#endregion

namespace ValbeZa.Core.AlroniaMainService
{
    internal sealed class MessageWrapper : IServerMessage
    {
        /// <summary>
        /// Both constructors run the null check on this field, so it is never null and every
        /// pass-through property can read from it without a check.
        /// </summary>
        private readonly ValbeZaMessage _origMessage;
        /// <summary>
        /// Cache for Body, which stays null until the first read.
        /// </summary>
        private MessageBodyTemplate _body;
        private MessageStatus _status;

        #region Ctor

        public MessageWrapper(ValbeZaMessage origMessage, MessageStatus status)
        {
            if (origMessage == null)
                throw new ArgumentNullException("origMessage");

            _origMessage = origMessage;
            _status = status;
        }

        /// <summary>
        /// A message of the session: where it came from decides how it is delivered.
        /// </summary>
        public MessageWrapper(Service session, ValbeZaMessage message, MessageStatus status, ClearanceSource source = ClearanceSource.ServerMessage)
            : this(message, status)
        {
            // The two-argument constructor never sets Source, so it keeps the default
            // ServerMessage, the first enum member.
            Source = source;
        }

        #endregion

        public enum ClearanceSource
        {
            ServerMessage,
            ServerBatchMessage
        }

        public ClearanceSource Source { get; private set; }

        /// <summary>
        /// The session's name of the message.
        /// </summary>
        public ValbeZaMessage AlroniaMessage
        {
            get { return _origMessage; }
        }

        /// <summary>
        /// The message's row in the message store.
        /// </summary>
        public long DbId
        {
            get { return _origMessage.id; }
        }

        public Guid UniqueId
        {
            get { return _origMessage.UniqueId; }
        }

        public ValbeZaMessage OrigMessage
        {
            get { return _origMessage; }
        }

        public MessageBodyTemplate Body
        {
            // Parsed from html on first access and cached. If the parse yields null, nothing is
            // cached and the next access parses again.
            get { return _body ?? (_body = SerializationHelper.XmlDeserialize<MessageBodyTemplate>(OrigMessage.html)); }
        }

        long IServerMessage.Id
        {
            get { return OrigMessage.id; }
        }

        string IServerMessage.Name
        {
            get { return OrigMessage.name; }
        }

        string IServerMessage.Html
        {
            get { return OrigMessage.html; }
        }

        string IServerMessage.Url
        {
            get { return OrigMessage.url; }
        }

        MessagePriority IServerMessage.Priority
        {
            get { return GetPriority(); }
        }

        private MessagePriority GetPriorityFromBody(bool click)
        {
            var body = Body;
            // click is the last operand, so the body is still parsed and checked before click is
            // tested. High needs a body with a non-empty ClickURI and click true; anything else
            // gives Medium.
            return body != null && body.ClickURI != null && !string.IsNullOrEmpty(body.ClickURI.AbsoluteUri) && click ? MessagePriority.High : MessagePriority.Medium;
        }

        private MessagePriority GetPriority()
        {
            // An id of -1 takes its priority from GetPriorityFromBody(false), which always gives
            // Medium. Any other id returns the stored priority unchanged.
            return _origMessage.id == -1 ? GetPriorityFromBody(false) : OrigMessage.priority;
        }

        public MessageStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public DateTime Timestamp
        {
            get { return OrigMessage.timestamp; }
        }

        public IMessageViewSize ViewSize
        {
            get { return new MessageViewSize(); }
        }

        IServerMessagePayloadAction IServerMessage.PayloadAction
        {
            // Returns null when there is no payload action, because ServerMessagePayloadAction
            // throws on null. Otherwise each read builds a new wrapper.
            get { return _origMessage.payloadAction == null ? null : new ServerMessagePayloadAction(_origMessage.payloadAction); }
        }

        public override bool Equals(object obj)
        {
            if (!(obj is IServerMessage))
                return false;

            var msg = (IServerMessage)obj;
            // Two messages with the same Timestamp compare equal even when their ids differ, and
            // any object that is not an IServerMessage is unequal.
            return Equals(((IServerMessage)this).Timestamp, msg.Timestamp);
        }

        public override int GetHashCode()
        {
            // Hashes the same field Equals compares, so equal messages always share a hash code.
            return ((IServerMessage)this).Timestamp.GetHashCode();
        }
    }
}
