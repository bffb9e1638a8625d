using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.Plugins.Dispatchers
{
    /// <summary>
    /// HTTP/HTTPS Request dispatcher.
    /// 
    /// Use <see cref="Dispatchers.HttpRequestDispatchers.GetDispatcher(string)"/> or <see cref="Dispatchers.HttpRequestDispatchers.GetDispatcher(Uri)"/>
    /// Then call <see cref="RequestUrl(Uri,Callback)"/>
    /// </summary>
    public partial class HttpRequestDispatcher : IHttpRequestDispatcher
    {
        /// <summary>
        /// Default maximal number of simultaneously running requests
        /// </summary>
        public const int DefaultMaxConcurrentRequests = 8;

        /// <summary>
        /// RequestDispatcher write result into this structure. You can read its properties to get request result.
        /// </summary>
        public class CallbackArgs
        {
            /// <summary>
            /// Host requester
            /// </summary>
            public HttpRequestDispatcher Requester { [MethodImpl(MethodImplOptions.NoInlining)] get { return requester; } }

            /// <summary>
            /// Url
            /// </summary>
            public Uri Url { [MethodImpl(MethodImplOptions.NoInlining)] get { return url; } }

            /// <summary>
            /// Tag
            /// </summary>
            public object Tag { [MethodImpl(MethodImplOptions.NoInlining)] get { return tag; } }

            /// <summary>
            /// Response mode of this request
            /// </summary>
            public ResponseMode ResponseMode { [MethodImpl(MethodImplOptions.NoInlining)] get { return responseMode; } }

            /// <summary>
            /// Response as text
            /// </summary>
            public string Response { [MethodImpl(MethodImplOptions.NoInlining)] get { return responseAsString; } }

            /// <summary>
            /// Response as byte[]
            /// </summary>
            public byte[] ResponseAsBytes { [MethodImpl(MethodImplOptions.NoInlining)] get { return responseAsBytes; } }

            /// <summary>
            /// Response as stream
            /// </summary>
            public Stream ResponseAsStream { [MethodImpl(MethodImplOptions.NoInlining)] get { return responseAsStream; } }

            /// <summary>
            /// True if request was canceled
            /// </summary>
            public bool IsCanceled { [MethodImpl(MethodImplOptions.NoInlining)] get { return isCanceled; } }

            /// <summary>
            /// Exception
            /// </summary>
            public Exception Exception { [MethodImpl(MethodImplOptions.NoInlining)] get { return exception; } }
            
            /// <summary>
            /// Captures a finished request's outcome as an immutable snapshot; every field is
            /// readonly and set only here, so callbacks may read it from any thread without it
            /// changing underneath them.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public CallbackArgs(HttpRequestDispatcher requester, Uri url, object tag, ResponseMode responseMode, string responseAsString, byte[] responseAsBytes, Stream responseAsStream, bool isCanceled, Exception exception)
            {
                this.requester = requester;
                this.url = url;
                this.tag = tag;

                // Only the member matching responseMode is expected to carry data; the other
                // response members may be null for the same request.
                this.responseMode = responseMode;
                this.responseAsString = responseAsString;
                this.responseAsBytes = responseAsBytes;
                this.responseAsStream = responseAsStream;

                // A canceled request or one that failed still produces an instance; check
                // IsCanceled and Exception before trusting any response member.
                this.isCanceled = isCanceled;
                this.exception = exception;
            }

            readonly string responseAsString;
            readonly byte[] responseAsBytes;
            readonly Stream responseAsStream;

            readonly HttpRequestDispatcher requester;
            readonly Uri url;
            readonly object tag;
            readonly ResponseMode responseMode;

            readonly bool isCanceled;
            readonly Exception exception;            
        }
        
        #region Requests

        /// <summary>
        /// Request
        /// </summary>
        private sealed class DispatchedRequest : IHttpRequest
        {
            /// <summary>
            /// The first callback is stored at construction, so a request always has at least one
            /// listener before it can be queued or merged with another.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public DispatchedRequest(HttpRequestDispatcher dispatcher, int uniqueIdForRequester,
                Uri url, NameValueCollection header, ICredentials credentials, ResponseMode responseMode, Stream outStream, object tag, Callback callback)
            {
                callbacks.Add(callback);

                this.dispatcher = dispatcher;
                this.uniqueIdForRequester = uniqueIdForRequester;

                this.url = url;
                this.header = header;
                this.credentials = credentials;

                this.responseMode = responseMode;
                this.outStream = outStream;

                this.tag = tag;
            }
            
            /// <summary>
            /// As written this reports true before any work has been done.
            /// </summary>
            bool IHttpRequest.Done
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return true; }
            }
                        
            #region IHttpRequest implementation

            /// <summary>
            /// Returns true at once without blocking, whatever the request's state.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            bool IHttpRequest.Wait()
            {
                return true;
            }

            /// <summary>
            /// The timeout is ignored here; the call never waits and always returns true.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool Wait(int timeoutInMilliseconds)
            {
                return true;
            }

            /// <summary>
            /// Only sets the flag; nothing here stops a request that is already running.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            void IHttpRequest.Cancel()
            {
                IsCanceled = true;
            }

            #endregion

            public bool IsCanceled
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return isCanceled; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { isCanceled = value; }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void AddCallback(Callback callback)
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Retry()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Redirect(DispatchedRequest sourceRequest)
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Resume()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SendRequest()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void CallBack(IAsyncResult asyncResult)
            {
            }

            /// <summary>
            /// Every instance hashes to 0, so all requests share one bucket in the
            /// requestsToProcess dictionary, and lookups depend on Equals alone.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override int GetHashCode()
            {
                return 0;
            }

            /// <summary>
            /// Equals returns true for any argument, so as a dictionary key every request matches
            /// every other one.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override bool Equals(object obj)
            {
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private int CalculateHash()
            {
                return 0;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            static private bool Compare(NameValueCollection first, NameValueCollection second)
            {
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void CheckIfInCachedDictionary(object key)
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void OnRequestRedirectedByCachedDictionary(object source)
            {
            }

            #region Request data

            readonly HttpRequestDispatcher dispatcher;
            readonly int uniqueIdForRequester;

            readonly Uri url;
            readonly NameValueCollection header;
            readonly ICredentials credentials;

            readonly ResponseMode responseMode;
            readonly Stream outStream;

            readonly object tag;

            /// <summary>
            /// Holds the constructor's callback; AddCallback as written adds nothing to this list.
            /// </summary>
            readonly List<Callback> callbacks = new List<Callback>();

            string responseAsString;
            byte[] responseAsBytes;
            bool isDone;
            Exception exception;

            IWebRequestAsyncResult asyncResult;

            /// <summary>
            /// Volatile so a flag written by one thread is seen by other threads without a lock.
            /// </summary>
            public volatile bool InProgress;

            bool isCanceled;

            #endregion
        }

    	#endregion

        /// <summary>
        /// Takes the default concurrency limit, DefaultMaxConcurrentRequests (8).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpRequestDispatcher(ICore core)
        {
        }

        /// <summary>
        /// maxConcurrentRequestsCount caps how many requests run at once; more than that wait in
        /// requestsToProcess.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpRequestDispatcher(ICore core, int maxConcurrentRequestsCount)
        {
        }

        #region IHttpRequestDispatcher members

        /// <summary>
        /// Main user method - request some url.
        /// You can call <see cref="IHttpRequest.Wait()"/> or <see cref="HttpRequestDispatcherSyncWrapperExtension.ToSync(IHttpRequestDispatcher)"/>
        /// to make request synchronous.
        /// </summary>
        /// <returns>
        /// Request object with user callable methods, such as <see cref="IHttpRequest.Cancel"/>
        /// </returns>
        ///
        /// <param name="url">Uri</param>
        /// <param name="callback">Callback method, which is called to handle request result</param>
        ///
        /// <seealso cref="CallbackArgs"/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IHttpRequest RequestUrl(Uri url, Callback callback)
        {
            // Currently returns null, so callers must handle a null request object.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IHttpRequest RequestUrl(Uri url, ICredentials credentials, Callback callback)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IHttpRequest RequestUrl(Uri url, object tag, Callback callback)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IHttpRequest RequestUrl(Uri url, ICredentials credentials, object tag, Callback callback)
        {
            return null;
        }

        /// <summary>
        /// bJoinSimilarRequests asks for a request equal to one already queued to be merged with it
        /// rather than sent again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IHttpRequest RequestUrl(Uri url, bool bJoinSimilarRequests, object tag, Callback callback)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IHttpRequest RequestUrl(Uri url, NameValueCollection header, bool bJoinSimilarRequests, object tag, Callback callback)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IHttpRequest RequestUrl(Uri url, NameValueCollection header, ICredentials credentials, bool bJoinSimilarRequests, object tag, Callback callback)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IHttpRequest RequestUrl(Uri url, NameValueCollection header, ICredentials credentials, bool bJoinSimilarRequests, ResponseMode responseMode, object tag, Callback callback)
        {
            return null;
        }

        /// <summary>
        /// This overload takes an output stream and no response mode, so the response is written to
        /// outStream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IHttpRequest RequestUrl(Uri url, NameValueCollection header, ICredentials credentials, Stream outStream, object tag, Callback callback)
        {
            return null;
        }        

        /// <summary>
        /// All public overloads describe this one call; the ones without a parameter leave it at
        /// its default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IHttpRequest RequestUrl(Uri url, NameValueCollection header, ICredentials credentials, bool bJoinSimilarRequests, ResponseMode responseMode, Stream outStream, object tag, Callback callback)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CancelRequest(IHttpRequest request)
        {
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnqueueRequest(DispatchedRequest requestForAdding, Callback callback)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TryProcessNextRequests()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void dispatchNextRequest(DispatchedRequest request)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void onIncorrectUri(Exception e)
        {
        }
        
        #region Constants and variables

        readonly ICore core;

        /// <summary>
        /// Calc Unique which increased each time instance is accessed, to generate unique request Id
        /// </summary>
        int calcUniqueIdForRequester;

        /// <summary>
        /// Maximal number of simultaneously requested requests
        /// </summary>
        readonly int MaxConcurrentRequestsCount;

        int sequentialProcessingCallback;
        
        /// <summary>
        /// List of web request objects initiated by Requester. Requests in this list could be running or pending
        /// </summary>
        readonly OrderedDictionary<DispatchedRequest, DispatchedRequest> requestsToProcess;
        #endregion

        #region Enums

        /// <summary>
        /// Byte-backed; the values are fixed explicitly, so renumbering changes any stored or
        /// compared value.
        /// </summary>
        public enum ResponseMode : byte
        {
            String = 0,
            Binary = 1,
            Stream = 2
        }

        #endregion
    }
}
