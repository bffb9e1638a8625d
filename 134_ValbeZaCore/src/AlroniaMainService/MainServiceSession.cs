using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using ValbeZa.Core.Srv;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;

namespace ValbeZa.Core.AlroniaMainService
{
    /// <summary>
    /// The session's part the core and its message viewer call (ICore.TelteNor, ICore.MessageHandler): the
    /// connection it logged in through, the server messages kept in the message store, the usage statistics'
    /// calls. Service.cs holds the session itself.
    /// </summary>
    internal partial class Service : ValbeZa.Helper.ValbeZaServicesHelper.ICallerServiceProvider, IMessageHandler
    {
        /// <summary>
        /// The main service's address as the code names it, under the binding's scheme;
        /// "-p App=net.tcp://host:port/..." points it elsewhere.
        /// </summary>
        private const string DefaultLocation = "net.tcp://localhost/v2.0/ValbeZaWebHost.svc/ValbeZaMainService";
        private const string SupportDataLocation = "http://localhost/v2.0/ValbeZaWebHost.svc/ValbeZaSupportDataService";

        /// <summary>
        /// The connection the login went through; null while not connected.
        /// </summary>
        internal IServerConnection ExecutedConnection
        {
            get
            {
                var client = service as ValbeZaMainServiceClient;
                return client == null || ConnectionStatus != TelteNorConnectionStatus.Connected
                    ? null
                    : new ServerConnection(client.Endpoint.Address.Uri, client.ClientCredentials.Windows.ClientCredential);
            }
        }

        /// <summary>
        /// The session binding without security; the duplex contract needs a TCP transport.
        /// </summary>
        internal static Binding CreateBinding()
        {
            return new CustomBinding(new TextMessageEncodingBindingElement(), new TcpTransportBindingElement())
            {
                OpenTimeout = TimeSpan.FromSeconds(20),
                SendTimeout = TimeSpan.FromSeconds(20)
            };
        }

        /// <summary>
        /// Runs an operation of the contract; fails while the session is not connected.
        /// </summary>
        private T Call<T>(Func<ValbeZaMainService, T> operation)
        {
            var s = service;
            if (s == null || ConnectionStatus != TelteNorConnectionStatus.Connected)
                throw new InvalidOperationException("The main service session is not connected (" + ConnectionStatus + ").");

            return operation(s);
        }

        public IAsyncResult BeginOnMessage(Event msg, AsyncCallback callback, object asyncState)
        {
            HandleEvent(msg);
            var result = Task.FromResult(0);
            callback?.Invoke(result);
            return result;
        }

        public void EndOnMessage(IAsyncResult result)
        {
        }

        /// <summary>
        /// The message is done in the store and waits there to be reported read while the service can't be reached.
        /// </summary>
        public void MarkMessageAsReaded(IServerMessage msg)
        {
            MessagesStore.MarkMessageAsPendingReaded(msg.Id);
            Call(s => { s.MarkMessagesAsReaded(new List<long> { msg.Id }); return 0; });
            MessagesStore.UnMarkMessage4PendingReaded(msg.Id);
        }

        #region Message handler (ICore.MessageHandler)

        public event EventHandler<EventArgs<IServerMessage>> ShowNotification;
        public event EventHandler<EventArgs<IServerMessage>> MessageDeleted;

        /// <summary>
        /// The kept messages but the deleted ones, newest first.
        /// </summary>
        IEnumerable<IServerMessage> IMessageHandler.GetMessages()
        {
            var deleted = new HashSet<long>(MessagesStore.GetPendingMessages4MarkAsDeleted());
            return GetLastMessages(DateTime.MinValue, 0).Where(m => !deleted.Contains(m.Id)).ToList();
        }

        /// <summary>
        /// While the service can't be told, the message waits in the store as pending read.
        /// </summary>
        void IMessageHandler.MarkMessageAsReaded(IServerMessage msg)
        {
            try
            {
                MarkMessageAsReaded(msg);
            }
            catch (InvalidOperationException)
            {
            }
            MessageStatusChanged?.Invoke(this, new EventArgs<IServerMessage>(new MessageWrapper(((MessageWrapper)msg).OrigMessage, MessageStatus.Closed)));
        }

        /// <summary>
        /// The store keeps the message flagged as deleted (the flag is its only mark of a deletion), and
        /// the service is told when it can be.
        /// </summary>
        void IMessageHandler.DeleteMessage(IServerMessage msg)
        {
            MessagesStore.MarkMessageAsPendingDelete(msg.Id);
            MessageDeleted?.Invoke(this, new EventArgs<IServerMessage>(msg));
            try
            {
                Call(s => { s.MarkMessagesAsDeleted(new List<long> { msg.Id }); return 0; });
            }
            catch (InvalidOperationException)
            {
            }
        }

        #endregion

        public void PostponeMessage(IServerMessage msg)
        {
            MessageStatusChanged?.Invoke(this, new EventArgs<IServerMessage>(msg));
        }

        /// <summary>
        /// The local store of the server's messages (in the data directory), made on first use; once made it
        /// is read without the session's lock, which a disconnect holds while it closes the channel.
        /// </summary>
        internal IMessagesStore MessagesStore
        {
            get
            {
                if (messagesStore != null)
                    return messagesStore;
                lock (locker)
                    return messagesStore ?? (messagesStore = CreateMessagesStore());
            }
        }

        /// <summary>
        /// The kept messages after startDt, newest first.
        /// </summary>
        public IEnumerable<IServerMessage> GetLastMessages(DateTime startDt, int maxCount)
        {
            return MessagesStore.GetLastMessages(startDt, maxCount).Select(m => new MessageWrapper(m.First, m.Second)).ToList();
        }

        /// <summary>
        /// Raised when a login has been accepted.
        /// </summary>
        internal event EventHandler LogOn;

        /// <summary>
        /// The usage-statistics configuration (JSON) the service keeps for this statistic id.
        /// </summary>
        internal Task<string> DownloadConfigurationAsync(string statisticId)
        {
            return Task.Run(() => Call(s => s.GetConfigurationByName("UsageStatistics/" + statisticId)));
        }

        internal Task SendStatisticAsync(List<SendUsageStatisticsEntry> entries)
        {
            return Task.Run(() => Call(s => { s.SendUsageStatistics(new SendUsageStatisticsRequest { Entries = entries.ToArray() }); return 0; }));
        }
    }
}
