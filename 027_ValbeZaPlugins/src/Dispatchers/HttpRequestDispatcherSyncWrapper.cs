/*
 * Declares a blocking-style wrapper around an IHttpRequestDispatcher, along with ToSync extension
 * methods that produce one from any dispatcher. Its RequestUrl overloads take the same URL,
 * credential, header and output-stream arguments as the dispatcher's. They return a string for
 * text requests and a Stream for the output-stream request.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.Dispatchers
{
    public sealed class HttpRequestDispatcherSyncWrapper
    {
        readonly IHttpRequestDispatcher dispatcher;
        readonly bool ignoreExceptions;
        /// <summary>
        /// Volatile, so a CallbackArgs stored by a callback on a pool thread is seen by the thread
        /// that reads it.
        /// </summary>
        volatile HttpRequestDispatcher.CallbackArgs result;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal HttpRequestDispatcherSyncWrapper(IHttpRequestDispatcher dispatcher, bool ignoreExceptions)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string RequestUrl(Uri url)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string RequestUrl(Uri url, ICredentials credentials)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string RequestUrl(Uri url, NameValueCollection header)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string RequestUrl(Uri url, NameValueCollection header, ICredentials credentials)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stream RequestUrl(Uri url, Stream outStream)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnProcessed(IHttpRequest request)
        {
        }

        /// <summary>
        /// Its signature matches the dispatcher's Callback delegate, which receives the
        /// CallbackArgs of a finished request.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Callback(HttpRequestDispatcher.CallbackArgs res)
        {
        }
    }

    public static class HttpRequestDispatcherSyncWrapperExtension
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HttpRequestDispatcherSyncWrapper ToSync(this IHttpRequestDispatcher dispatcher)
        {
            return null;
        }

        /// <summary>
        /// ignoreException corresponds to the ignoreExceptions flag taken by the wrapper's
        /// constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HttpRequestDispatcherSyncWrapper ToSync(this IHttpRequestDispatcher dispatcher, bool ignoreException)
        {
            return null;
        }
    }
}
