using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Threading;
using ValbeZa.Core.Srv;
using ValbeZa.Plugins.JobsScheduling;
using ValbeZa.Plugins.TelteNor;

namespace ValbeZa.Core.AlroniaMainService
{
    /// <summary>
    /// Service.cs's own helpers: its deferred calls, its events and their queue, its connection's closing and
    /// restarting, its trace. Comes into the build with Service.cs.
    /// </summary>
    internal partial class Service
    {
        /// <summary>
        /// Keys of the deferred calls: a call runs before those of a lower priority, and in the order it was
        /// set among those of its own.
        /// </summary>
        static class CallScheduler
        {
            const long Band = 1L << 40;
            static long sequence = 1000;

            static long Next(long band)
            {
                // Even steps: the session's "last key + 1" never meets a key given out here.
                return band * Band + Interlocked.Add(ref sequence, 2);
            }

            public static long RealtimePriority { get { return Next(0); } }
            public static long HighPriority { get { return Next(1); } }
            public static long LowestPriority { get { return Next(3); } }
        }

        readonly Dictionary<long, Timer> scheduledTimers = new Dictionary<long, Timer>();

        JobsScheduler JobsScheduler
        {
            get { return LazyInitializer.EnsureInitialized(ref jobsScheduler); }
        }

        /// <summary>
        /// Keeps a call for the next run of the deferred calls (once connected); a call under a key already
        /// held replaces it.
        /// </summary>
        void SetScheduledCall(long? key, Action method)
        {
            lock (scheduledCalls)
            {
                if (key.HasValue)
                    scheduledCalls.Remove(key.Value);
                scheduledCalls.Add(key ?? CallScheduler.LowestPriority, method);
            }
        }

        /// <summary>
        /// Calls the callback with its key once the delay is past; a delay no timer can wait (TimeSpan.MaxValue)
        /// keeps it for the next run of the deferred calls.
        /// </summary>
        void SetScheduledCall(long key, TimeSpan delay, Action<object> callback)
        {
            if (delay.TotalMilliseconds >= uint.MaxValue - 1)
            {
                SetScheduledCall(key, () => callback(key));
                return;
            }

            lock (scheduledTimers)
            {
                scheduledTimers[key] = new Timer(o =>
                {
                    lock (scheduledTimers)
                        scheduledTimers.Remove(key);
                    try
                    {
                        callback(o);
                    }
                    catch (Exception e)
                    {
                        ReportError("scheduled call", e);
                    }
                }, key, delay < TimeSpan.Zero ? TimeSpan.Zero : delay, Timeout.InfiniteTimeSpan);
            }
        }

        /// <summary>
        /// Runs the deferred calls in their keys' order; one that fails is reported and the others still run.
        /// </summary>
        void RunScheduledCalls(Dictionary<long, Action> calls)
        {
            scheduledCallsProcessing = true;
            try
            {
                foreach (var call in calls.OrderBy(c => c.Key))
                {
                    try
                    {
                        call.Value();
                    }
                    catch (Exception e)
                    {
                        ReportError("scheduled call", e);
                    }
                }
            }
            finally
            {
                scheduledCallsProcessing = false;
            }
        }

        /// <summary>
        /// Handles the events kept back while the deferred calls ran; those queued meanwhile wait for the next run.
        /// </summary>
        void ProcessEventsQueue()
        {
            if (eventsQueueProcessing)
                return;

            eventsQueueProcessing = true;
            try
            {
                Event[] events;
                lock (eventsQueue)
                {
                    events = eventsQueue.ToArray();
                    eventsQueue.Clear();
                }

                foreach (var e in events)
                    HandleEvent(e);
            }
            finally
            {
                eventsQueueProcessing = false;
            }
        }

        /// <summary>
        /// An event of the service: the session's own (disconnection, failed login, errors, sentiments, generic
        /// messages) are handled where they belong; a new message is kept and delivered, a known one's change
        /// is applied.
        /// </summary>
        void HandleEvent(Event e)
        {
            try
            {
                if (!FilterEvent(e) || HandleErrorEvents(e) || HandleSentimentsResponse(e) || HandleGenericEvent(e))
                    return;

                var message = CreateMessage(e);
                if (message == null)
                    return;

                if (message.Status == MessageStatus.New)
                {
                    StoreMessage(message);
                    DeliverNewMessages();
                }
                else
                    OnMessageStatusChanged(message);
            }
            catch (Exception ex)
            {
                ReportError("srv event", ex);
            }
        }

        int missedMessagesRequestId;

        /// <summary>
        /// The session logs in with the licence's activation key only: without one it doesn't connect.
        /// </summary>
        bool IsActivationKeyRequired
        {
            get { return true; }
        }

        /// <summary>
        /// The login: the activation key, this computer's id and the client certificate (its public part).
        /// </summary>
        static ConnectRequest CreateConnectRequest(string activationKey, string computerId, X509Certificate2 certificate)
        {
            return new ConnectRequest { ActivationKey = activationKey, ComputerId = computerId, Certificate = certificate.RawData };
        }

        /// <summary>
        /// The session's heartbeat on the service.
        /// </summary>
        void Ping()
        {
            var s = service;
            if (s != null)
                s.Heartbeet();
        }

        /// <summary>
        /// A message's new status: kept, told to the service and to the session's listeners.
        /// </summary>
        void UpdateMessageStatus(ValbeZaMessage message, MessageStatus status)
        {
            message.Status = status;
            OnMessageStatusChanged(message);
        }

        /// <summary>
        /// Tells the service that a message was read or deleted. The store keeps the mark while the service
        /// is told (a read one's mark goes once it is; a deletion's mark is its only record and stays).
        /// </summary>
        void SendMessageStatus(ValbeZaMessage message)
        {
            switch (message.Status)
            {
                case MessageStatus.Readed:
                    if (messagesStore != null)
                        messagesStore.MarkMessageAsPendingReaded(message.id);
                    service.MarkMessagesAsReaded(new List<long> { message.id });
                    if (messagesStore != null)
                        messagesStore.UnMarkMessage4PendingReaded(message.id);
                    break;

                case MessageStatus.Deleted:
                case MessageStatus.Removed:
                    if (messagesStore != null)
                        messagesStore.MarkMessageAsPendingDelete(message.id);
                    service.MarkMessagesAsDeleted(new List<long> { message.id });
                    break;
            }
        }

        /// <summary>
        /// Asks the service again for the open messages since the newest one kept.
        /// </summary>
        void RequestMissedMessages()
        {
            messagesStoreFillingProcessResumeTm = DateTime.Now;
            var since = messagesStore != null ? messagesStore.GetRecentMessageTimestamp() : DateTime.MinValue;
            InvokeWhenConnected(() => service.RequestOpenedMessages(since, Interlocked.Increment(ref missedMessagesRequestId)));
        }

        MessageWrapper FindMessage(ValbeZaMessage message)
        {
            return messages.FirstOrDefault(m => m.UniqueId == message.UniqueId);
        }

        void OnReconnectTimer(object state)
        {
            if (ConnectionStatus != TelteNorConnectionStatus.Connected)
                RestartConnection();
        }

        void RestartConnection()
        {
            lock (recconectLocker)
            {
                Disconnect();
                if (!core.IsExitPending && activationKey != null)
                    Connect(activationKey, computerId);
            }
        }

        /// <summary>
        /// Closes the channel (aborts it when it can't be closed); the session is then disconnected.
        /// Under Mono an opened duplex channel's Close() waits on a handle only Mono's unused asynchronous receive
        /// sets, so whatever the service sends or closes, it throws TimeoutException after a fixed minute (not the
        /// binding's CloseTimeout) and the channel is aborted here.
        /// </summary>
        void CloseConnection()
        {
            var channel = service as ICommunicationObject;
            if (channel != null && channel.State != CommunicationState.Closed && channel.State != CommunicationState.Faulted)
            {
                try
                {
                    channel.Close();
                }
                catch (Exception e)
                {
                    TraceLog("srv close", e.ToString());
                    channel.Abort();
                }
            }
            ResetConnection();
        }

        /// <summary>
        /// Forgets the connection (its channel is closed or aborted).
        /// </summary>
        void ResetConnection()
        {
            connectionObtained = false;
            ConnectionStatus = TelteNorConnectionStatus.Disconnected;
        }

        void TraceLog(string category, string message)
        {
            Trace.WriteLine(DateTime.Now + ": " + message, " " + category);
        }
    }
}
