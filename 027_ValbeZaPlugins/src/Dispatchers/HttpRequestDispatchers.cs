/*
 * Hands out one shared HttpRequestDispatcher per scheme, host and port, created on first request
 * and kept for the life of this object.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.Dispatchers
{
    public class HttpRequestDispatchers : IHttpRequestDispatchers
    {
        readonly ICore core;
        readonly Dictionary<string, IHttpRequestDispatcher> httpRequestDispatchersByHost;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpRequestDispatchers(ICore core)
        {
            this.core = core;
            httpRequestDispatchersByHost = new Dictionary<string, IHttpRequestDispatcher>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IHttpRequestDispatcher GetDispatcher(string host)
        {
            // new Uri needs an absolute URI, so a bare host name without a scheme throws
            // UriFormatException.
            return GetDispatcherInternal(new System.Uri(host).GetLeftPart(System.UriPartial.Authority));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IHttpRequestDispatcher GetDispatcher(System.Uri uri)
        {
            return GetDispatcherInternal(uri.GetLeftPart(System.UriPartial.Authority));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// One dispatcher per host, so each host's concurrent requests are limited apart.
        /// </summary>
        private IHttpRequestDispatcher GetDispatcherInternal(string uriAbsoluteUriString)
        {
            lock (httpRequestDispatchersByHost)
            {
                IHttpRequestDispatcher dispatcher;
                // Creation happens inside the lock, so concurrent callers for one authority get
                // the same dispatcher.
                if (!httpRequestDispatchersByHost.TryGetValue(uriAbsoluteUriString, out dispatcher))
                    httpRequestDispatchersByHost.Add(uriAbsoluteUriString, dispatcher = new HttpRequestDispatcher(core));
                return dispatcher;
            }
        }
    }
}
