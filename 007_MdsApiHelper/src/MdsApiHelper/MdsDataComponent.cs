using System;
using System.Diagnostics;
using System.Threading;
using MdsApi;

namespace MdsApiHelper
{
    /// <summary>A received response; it is invalid once disposed or when nothing was received.</summary>
    public sealed class SafeMessage : IDisposable
    {
        private IMessage _message;

        public SafeMessage(IMessage message)
        {
            _message = message;
        }

        public bool IsValid => _message != null;
        public bool IsInvalid => !IsValid;

        public int GetSInt32Rule(RuleID id) => _message.GetSInt32Rule(id);
        public ConstIDRule GetConstIDRule() => _message.GetConstIDRule();
        public TickTypeRule GetTickTypeRule() => _message.GetTickTypeRule();

        public void Dispose()
        {
            _message = null;
        }
    }

    /// <summary>Logs an exception with the stack it was caught on.</summary>
    public static class TraceUtility
    {
        public static void HandleException(StackTrace stackTrace, Exception ex)
        {
            Trace.TraceError("{0}\n{1}", ex, stackTrace);
        }
    }

    /// <summary>
    /// The session with the market-data server: connects a client to the first server that answers, reports each
    /// status change, and sends requests synchronously, waiting for the response with the request's ConstID.
    /// </summary>
    public class MdsDataComponent : IDisposable
    {
        public const ushort DefaultPort = 8080;
        public const int ConnectTimeoutMsec = 5000;
        public const int ResponseTimeoutMsec = 30000;

        private static readonly object ContinuationLock = new object();

        private readonly object _sendLock = new object();
        private IMDSClient _client;

        /// <summary>The data context the application runs in; the server's entitlement sets it.</summary>
        public static ApplicationContext ApplicationContext { get; set; } = ApplicationContext.RealTime;

        public event Action<OperationStatus> StatusChanged = delegate { };

        public string Host { get; private set; }

        /// <summary>The last connection error, as the connection library describes it.</summary>
        public string LastError { get; private set; }

        public bool IsConnected => _client != null && _client.Connected;

        /// <summary>Runs the action while no other continuation runs, waiting at most the timeout (-1: no limit).</summary>
        public static bool TryLockContinuation(Action action, int timeoutMsec)
        {
            if (!Monitor.TryEnter(ContinuationLock, timeoutMsec))
                return false;
            try
            {
                action();
            }
            finally
            {
                Monitor.Exit(ContinuationLock);
            }
            return true;
        }

        /// <summary>Tries the hosts in turn; reports Connecting for each, then Connected or the last failure.</summary>
        public OperationStatus Connect(string[] hosts, ushort port)
        {
            OperationStatus status = OperationStatus.ConnectionFailed;
            foreach (string host in hosts)
            {
                Host = host;
                StatusChanged(OperationStatus.Connecting);
                Disconnect();
                _client = IMDSClient.New();
                status = _client.Connect(host, port, ConnectTimeoutMsec);
                if (status == OperationStatus.Connected)
                    break;
                LastError = _client.GetLastErrorDescription() ?? status.ToString();
            }
            StatusChanged(status);
            return status;
        }

        public void Disconnect()
        {
            if (_client == null)
                return;
            if (_client.Connected)
                _client.Disconnect();
            _client.Dispose();
            _client = null;
        }

        /// <summary>Sends the request and waits for its response; null when not connected or nothing answers.</summary>
        public SafeMessage SendSyncRequest(IMessage request)
        {
            lock (_sendLock)
            {
                if (!IsConnected)
                    return null;
                request.WriteRules();
                if (!_client.Send(request))
                    return null;
                int constId = request.GetConstIDRule().Value;
                var until = DateTime.UtcNow.AddMilliseconds(ResponseTimeoutMsec);
                while (DateTime.UtcNow < until)
                {
                    IMessage response = null;
                    OperationStatus status = _client.Receive(ref response, 1000);
                    if (status == OperationStatus.ReceiveError)
                        return null;
                    if (response == null)
                        continue;
                    response.ReadRules();
                    if (response.GetConstIDRule().Value == constId)
                        return new SafeMessage(response);
                }
                return null;
            }
        }

        public void Dispose()
        {
            Disconnect();
        }
    }
}
