// Stand-in for the forex broker's ForexConnect .NET library (fxcore2), not served by any package registry:
// the members the ForexConnect plug-in (043) calls. The broker's trading servers execute orders and can't
// be had here, so this is a plain stand-in: every login is refused with its reason and the session goes
// back to Disconnected; no response, price or order ever arrives.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace fxcore2
{
    public enum O2GSessionStatusCode
    {
        Disconnected,
        Connecting,
        TradingSessionRequested,
        Connected,
        Reconnecting,
        Disconnecting,
        SessionLost,
        PriceSessionReconnecting,
        Unknown
    }

    public interface IO2GSessionStatus
    {
        void onLoginFailed(string error);

        void onSessionStatusChanged(O2GSessionStatusCode status);
    }

    public interface IO2GResponseListener
    {
        void onRequestCompleted(string requestId, O2GResponse response);

        void onRequestFailed(string requestId, string error);

        void onTablesUpdates(O2GResponse data);
    }

    /// <summary>A server's answer; none comes from the stand-in.</summary>
    public sealed class O2GResponse
    {
    }

    /// <summary>A time frame the server offers; none comes from the stand-in.</summary>
    public sealed class O2GTimeframe
    {
    }

    public static class O2GTransport
    {
        public static O2GSession createSession()
        {
            return new O2GSession();
        }
    }

    /// <summary>A session with the broker's servers: logins are refused.</summary>
    public sealed class O2GSession
    {
        private readonly List<IO2GSessionStatus> _listeners = new List<IO2GSessionStatus>();

        public void subscribeSessionStatus(IO2GSessionStatus listener)
        {
            lock (_listeners)
                _listeners.Add(listener);
        }

        /// <summary>Connecting, then (on the library's own thread) the refusal and Disconnected.</summary>
        public void login(string user, string password, string url, string connection)
        {
            Raise(l => l.onSessionStatusChanged(O2GSessionStatusCode.Connecting));
            Task.Run(() =>
            {
                Raise(l => l.onLoginFailed("no trading server answers for user " + user + " at " + url + " (" + connection + ")"));
                Raise(l => l.onSessionStatusChanged(O2GSessionStatusCode.Disconnected));
            });
        }

        public void logout()
        {
            Raise(l => l.onSessionStatusChanged(O2GSessionStatusCode.Disconnected));
        }

        private void Raise(System.Action<IO2GSessionStatus> call)
        {
            IO2GSessionStatus[] listeners;
            lock (_listeners)
                listeners = _listeners.ToArray();
            foreach (var listener in listeners)
                call(listener);
        }
    }
}
