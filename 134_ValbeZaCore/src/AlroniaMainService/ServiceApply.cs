using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ValbeZa.Core.Srv;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;
using ValbeZa.Plugins.TelteNor.Econob;

namespace ValbeZa.Core.AlroniaMainService
{
    /// <summary>
    /// Service.cs's members for what the service tells the session: the login's answer and its own
    /// events, the economic sentiments, invalid messages, the server's events, and the messages that
    /// change the activated accounts, the instruments, portfolios and watch lists.
    /// </summary>
    internal partial class Service
    {
        /// <summary>
        /// The source the server's own events (a generic message of type Event) come from.
        /// </summary>
        const string ServerEventSource = "ValbeZa.Server";

        readonly List<Account> activatedAccounts = new List<Account>();
        ActivationMessagesCache activationMessagesCache;

        /// <summary>
        /// Raised when the service unlisted the activated accounts.
        /// </summary>
        internal event EventHandler ActivatedAccountsCleared;

        /// <summary>
        /// The account the login went through, as the service describes it.
        /// </summary>
        User User
        {
            get { return account as User; }
        }

        /// <summary>
        /// The accounts the activation key is activated for.
        /// </summary>
        internal IEnumerable<Account> ActivatedAccounts
        {
            get
            {
                lock (activatedAccounts)
                    return activatedAccounts.ToArray();
            }
        }

        ActivationMessagesCache ActivationMessagesCache
        {
            get { return LazyInitializer.EnsureInitialized(ref activationMessagesCache, () => new ActivationMessagesCache(messages)); }
        }

        /// <summary>
        /// The session's own events: the login's answer (accepted with the account, or refused with its
        /// status), the end of a run of pending calls and a failed launch of the parent program.
        /// </summary>
        bool HandleServiceEvent(Event e)
        {
            var se = e as ServiceEvent;
            if (se == null)
                return false;

            switch (se.Kind)
            {
                case ServiceEventKind.LoginAnswer:
                    if (se.Status == TelteNorConnectionStatus.Connected)
                    {
                        Account = se.Account;
                        RefreshActivatedAccounts();
                        connectionObtained = true;
                        ConnectionStatus = TelteNorConnectionStatus.Connected;
                        scheduledCallsReplayRequested = true;
                        LogOn?.Invoke(this, EventArgs.Empty);
                        RequestMissedMessages();
                    }
                    else
                        ConnectionStatus = se.Status;
                    connectionAre.Set();
                    break;

                case ServiceEventKind.ScheduledCallsCompleted:
                    OnScheduledCallsCompleted(se.Id);
                    break;

                case ServiceEventKind.ParentLaunchFailed:
                    OnParentLaunchFailed(se.Id);
                    break;
            }
            return true;
        }

        /// <summary>
        /// Sentiments the service sends of its own (a subscription's) go to their listeners.
        /// </summary>
        bool HandleEconobEvent(Event e)
        {
            var sentiments = e as IEconobSentiments;
            if (sentiments != null)
            {
                OnSentimentsCome(sentiments);
                return true;
            }

            var avg = e as IEconobSentimentsAvg;
            if (avg != null)
            {
                OnSentimentsAvgCome(avg);
                return true;
            }
            return false;
        }

        /// <summary>
        /// What the service could not make into a message is kept and shown as an invalid message.
        /// </summary>
        void HandleInvalidEvent(InvalidEvent e)
        {
            TraceLog("srv invalid", "Invalid message id=" + e.Id);
            var message = new InvalidMessage(e) { Status = MessageStatus.New };
            StoreMessage(message);
            DeliverNewMessages();
        }

        string GetServerEventSource()
        {
            return ServerEventSource;
        }

        /// <summary>
        /// The server's event: the windows its messages belong to are opened again, and the event is done.
        /// </summary>
        void HandleServerEvent(GenericMessage message)
        {
            ReopenMessageWindows();
            CompleteMessage(message);
        }

        /// <summary>
        /// A listed account joins the activated accounts, an unlisted one leaves them; the listeners hear of it.
        /// </summary>
        void ApplyActivationMessage(ActivationMessage message)
        {
            if (message.Action == ActivationMessageType.Unlisted)
            {
                RemoveActivation(message);
                return;
            }

            lock (activatedAccounts)
            {
                if (message.GroupingId != null && activatedAccounts.All(a => a.AccountKey != message.GroupingId))
                    activatedAccounts.Add(new Account { AccountKey = message.GroupingId });
            }
            ActivationMessageCome?.Invoke(this, new EventArgs<IActivationMessage>(message));
        }

        void RemoveActivation(ActivationMessage message)
        {
            lock (activatedAccounts)
                activatedAccounts.RemoveAll(a => a.AccountKey == message.GroupingId);
            ActivationMessageCome?.Invoke(this, new EventArgs<IActivationMessage>(message));
        }

        /// <summary>
        /// The activated accounts are those of the account the login went through.
        /// </summary>
        void RefreshActivatedAccounts()
        {
            var user = User;
            if (user == null)
                return;

            lock (activatedAccounts)
            {
                activatedAccounts.Clear();
                activatedAccounts.AddRange(user.Accounts);
            }
        }

        /// <summary>
        /// A message that names new instruments has them fetched.
        /// </summary>
        void ApplyInstruments(ServerMessage message)
        {
            message.SyncData(core);
        }

        void ApplyPortfolio(PortfolioMessage message)
        {
            RaiseMessageCome(new MessageWrapper(this, message, message.Status));
        }

        void ApplyWatchlist(WatchlistMessage message)
        {
            RaiseMessageCome(new MessageWrapper(this, message, message.Status));
        }

        /// <summary>
        /// A message of the server is shown to the user as a notification.
        /// </summary>
        void ApplyServerMessage(IServerMessage message)
        {
            ShowNotification?.Invoke(this, new EventArgs<IServerMessage>(message));
        }

        void ConfirmMessageDelivery(Guid uniqueId)
        {
            service.ConfirmMessageDelivery(uniqueId);
        }
    }

    /// <summary>
    /// The session's messages waiting to be delivered: an activation message leaves them once delivered.
    /// </summary>
    internal sealed class ActivationMessagesCache
    {
        readonly List<MessageWrapper> messages;

        public ActivationMessagesCache(List<MessageWrapper> messages)
        {
            this.messages = messages;
        }

        public void RemoveActivationMessage(MessageWrapper message)
        {
            if (!(message.AlroniaMessage is ActivationMessage))
                return;

            lock (messages)
                messages.Remove(message);
        }
    }
}
