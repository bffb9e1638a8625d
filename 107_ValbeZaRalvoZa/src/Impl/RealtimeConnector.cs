using System;
using System.Net.Http;

namespace ValbeZa.RalvoZa.Impl
{
    /// <summary>
    /// The feed's realtime side: one HTTP connection that the event reader posts its subscriptions through.
    /// </summary>
    internal class RealtimeConnector : IDisposable
    {
        internal sealed class HttpConnection
        {
            public HttpClient Client { get; } = new HttpClient();
        }

        public HttpConnection Connection { get; } = new HttpConnection();

        public void Dispose() => Connection.Client.Dispose();
    }
}
