/*
 * Blocks a caller until the ForexConnect session reports an outcome. Login starts an asynchronous
 * session login and waits on a manual-reset event. The session callbacks set that event on a
 * Connected or Disconnected status, or on a failed login. OnLoginCompleted reuses the same event
 * to wait until a logout settles.
 */
using fxcore2;
using System.Threading;
using ValbeZa.Plugins;

namespace ForexConnectSessionStatus
{
    internal class SessionStatusListener : IO2GSessionStatus
    {
        private readonly O2GSession session;
        private readonly ManualResetEvent syncEvent;
        private string userName;
        private DatafeedConnectionStatus connectionStatus;
        private bool loginFailed;
        private bool loginCompleted;

        public SessionStatusListener(O2GSession session, ValbeZa.ForexConnect.ForexConnectDatafeed datafeed)
        {
            this.session = session;
            this.session.subscribeSessionStatus(this);
            syncEvent = new ManualResetEvent(false);
        }

        public void Login(string user, string password, string url, string connection)
        {
            userName = user;
            loginFailed = false;
            loginCompleted = false;
            // Clearing the event first stops a signal left by an earlier call from releasing this
            // wait at once.
            syncEvent.Reset();
            session.login(user, password, url, connection);
            // Blocks with no timeout until a callback sets the event.
            syncEvent.WaitOne();
            loginCompleted = true;
        }

        public void OnLoginCompleted()
        {
            syncEvent.Reset();
            session.logout();
            syncEvent.WaitOne();
        }

        public void onLoginFailed(string error)
        {
            loginFailed = true;
            syncEvent.Set();
        }

        public void onSessionStatusChanged(O2GSessionStatusCode status)
        {
            // Any other status code leaves the event unset, so a waiting caller keeps blocking.
            switch (status)
            {
                case O2GSessionStatusCode.Connected:
                case O2GSessionStatusCode.Disconnected:
                    syncEvent.Set();
                    break;
            }
        }
    }
}
