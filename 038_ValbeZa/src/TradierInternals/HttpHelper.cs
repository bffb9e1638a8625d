using System.Net.Http;
using System.Threading;

namespace TradierInternals
{
    /// <summary>
    /// Makes the dispatcher's HTTP clients; a client's pending requests are cancelled with the token.
    /// </summary>
    internal static class HttpHelper
    {
        public static HttpClient CreateHttpClient(CancellationToken token)
        {
            var client = new HttpClient();
            token.Register(client.CancelPendingRequests);
            return client;
        }
    }
}
