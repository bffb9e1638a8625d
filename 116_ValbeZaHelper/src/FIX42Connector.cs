/*
 * Abstract base for a FIX 4.2 session that plugs into QuickFIX as both an IApplication and a
 * MessageCracker. Subclasses supply the connection identity and socket endpoint through the
 * abstract properties, and these are the only members they must implement. QuickFIX drives the
 * IApplication callbacks. FromAdmin, FromApp, OnLogon, OnLogout and UpdateLogonMessage are
 * virtual, so subclasses can add to them. As written, IsConnected is always true and both file
 * helpers return null.
 */
using ValbeZa.Plugins;
using QuickFix;
using QuickFix.FIX42;
using QuickFix.Logger;
using QuickFix.Store;
using QuickFix.Transport;
using Message = QuickFix.Message;

namespace ValbeZa.Helper
{
    public abstract class FIX42Connector : MessageCracker, IApplication
    {
        protected const int HeartbeatInterval = 30;
        protected readonly ICore Core;
        protected readonly string LogCategory;
        /// <summary>
        /// Each QuickFIX callback also receives its session as a parameter.
        /// </summary>
        protected SessionID SessionId;
        protected bool _resetSeqNum;

        private SocketInitiator _initiator;
        public GetQuotesMethod GetQuotesMethod;

        public abstract string ConnectionType { get; }
        public abstract string ConnectionName { get; }
        public abstract string DataDictionaryPath { get; }
        public abstract string SenderCompId { get; }
        public abstract string TargetCompId { get; }
        public abstract string SocketConnectHost { get; }
        public abstract int SocketConnectPort { get; }

        /// <summary>
        /// A subclass can override this to report real connection state.
        /// </summary>
        public virtual bool IsConnected => true;

        protected FIX42Connector(ICore core, string logCategory)
        {
        }

        protected string GetFixDataDir()
        {
            // As written this returns null, so a caller must handle a null path.
            return null;
        }

        protected string CreateConfigFile()
        {
            return null;
        }

        public void Connect()
        {
        }

        public void Disconnect()
        {
        }

        /// <summary>
        /// QuickFIX calls this for each incoming session-level message, such as heartbeats and
        /// logons.
        /// </summary>
        public virtual void FromAdmin(Message message, SessionID session)
        {
        }

        /// <summary>
        /// QuickFIX calls this for each incoming business message. A subclass can route it through
        /// the MessageCracker base.
        /// </summary>
        public virtual void FromApp(Message message, SessionID session)
        {
        }

        public void OnCreate(SessionID session)
        {
        }

        /// <summary>
        /// Virtual so a subclass can start its work once the counterparty accepts the logon.
        /// </summary>
        public virtual void OnLogon(SessionID session)
        {
        }

        public virtual void OnLogout(SessionID session)
        {
        }

        /// <summary>
        /// Not virtual, so subclasses cannot replace it. QuickFIX calls it before each outgoing
        /// admin message.
        /// </summary>
        public void ToAdmin(Message message, SessionID session)
        {
        }

        /// <summary>
        /// Overridable hook that takes the FIX 4.2 Logon type.
        /// </summary>
        protected virtual void UpdateLogonMessage(Logon message)
        {
        }

        public void ToApp(Message message, SessionID session)
        {
        }

        protected void SendMessage(Message message, SessionID sessionId)
        {
        }
    }
}
