/*
 * Starts HTTP requests that report through an HttpRequestDispatcher.Callback and returns an
 * IHttpRequest handle for each one. The overloads add inputs step by step: credentials, a caller
 * tag, extra headers, a flag for joining similar requests, and a response mode. One overload takes
 * an output stream in place of the joining flag. CancelRequest takes a returned handle, next to
 * that handle's own Cancel method.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;

namespace ValbeZa.Plugins.Dispatchers
{
    public interface IHttpRequestDispatcher
    {
        IHttpRequest RequestUrl(Uri url, HttpRequestDispatcher.Callback callback);

        IHttpRequest RequestUrl(Uri url, ICredentials credentials, HttpRequestDispatcher.Callback callback);

        IHttpRequest RequestUrl(Uri url, object tag, HttpRequestDispatcher.Callback callback);

        IHttpRequest RequestUrl(Uri url, ICredentials credentials, object tag, HttpRequestDispatcher.Callback callback);

        IHttpRequest RequestUrl(Uri url, bool bJoinSimilarRequests, object tag, HttpRequestDispatcher.Callback callback);

        IHttpRequest RequestUrl(Uri url, NameValueCollection header, bool bJoinSimilarRequests, object tag, HttpRequestDispatcher.Callback callback);

        IHttpRequest RequestUrl(Uri url, NameValueCollection header, ICredentials credentials, bool bJoinSimilarRequests, object tag, HttpRequestDispatcher.Callback callback);

        /// <summary>
        /// The only overload that takes a ResponseMode; it also takes headers, credentials and the
        /// joining flag, but no output stream.
        /// </summary>
        IHttpRequest RequestUrl(Uri url, NameValueCollection header, ICredentials credentials, bool bJoinSimilarRequests, HttpRequestDispatcher.ResponseMode responseMode, object tag, HttpRequestDispatcher.Callback callback);

        IHttpRequest RequestUrl(Uri url, NameValueCollection header, ICredentials credentials, Stream outStream, object tag, HttpRequestDispatcher.Callback callback);

        void CancelRequest(IHttpRequest request);
    }
}
