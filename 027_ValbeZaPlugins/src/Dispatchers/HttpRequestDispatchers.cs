using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.Dispatchers
{
    /// <summary>
    /// Keeps one dispatcher per host so that each host's concurrency limit applies separately.
    /// </summary>
    public class HttpRequestDispatchers : IHttpRequestDispatchers
    {
        readonly ICore core;
        /// <summary>
        /// The key is a host string; two spellings of the same host would get two different
        /// dispatchers.
        /// </summary>
        readonly Dictionary<string, IHttpRequestDispatcher> httpRequestDispatchersByHost;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpRequestDispatchers(ICore core)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IHttpRequestDispatcher GetDispatcher(string host)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IHttpRequestDispatcher GetDispatcher(System.Uri uri)
        {
            return null;
        }

        /// <summary>
        /// Receives the full absolute URI string; the host key has to be taken from it before the
        /// dictionary is looked up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IHttpRequestDispatcher GetDispatcherInternal(string uriAbsoluteUriString)
        {
            return null;
        }
    }
}
