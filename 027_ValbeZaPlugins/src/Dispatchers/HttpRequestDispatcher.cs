/*
 * Queues HTTP requests and sends at most MaxConcurrentRequestsCount at once, passing each result
 * to callbacks on pool threads. RequestUrl either joins an equal queued request, parks the new one
 * in pending behind it, or adds it to requestsToProcess. TryProcessNextRequests then promotes
 * pending heads and starts waiting requests up to the limit. Finish builds one CallbackArgs for
 * all of a request's callbacks and releases waiters. It then calls OnRequestDone, which removes
 * the request and starts the next ones. Locking requestsToProcess guards all queue state.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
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
            /// Built once per finished request in Finish and shared by every joined callback. Every
            /// field is readonly, so all callbacks see the same snapshot.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public CallbackArgs(HttpRequestDispatcher requester, Uri url, object tag, ResponseMode responseMode, string responseAsString, byte[] responseAsBytes, Stream responseAsStream, bool isCanceled, Exception exception)
            {
                this.requester = requester;
                this.url = url;
                this.tag = tag;

                this.responseMode = responseMode;
                this.responseAsString = responseAsString;
                this.responseAsBytes = responseAsBytes;
                this.responseAsStream = responseAsStream;

                this.isCanceled = isCanceled;
                this.exception = exception;
            }

            /// <summary>
            /// With a caller out stream, both of the first two fields stay null. In String mode
            /// without one, both are set. In Binary mode only the bytes are set.
            /// </summary>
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
            /// The first callback is added without a lock because the object is not yet visible to
            /// other threads.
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
            /// Finish sets this before running callbacks, so it can read true while they still run.
            /// Wait returns only after they finish. Retry clears it.
            /// </summary>
            bool IHttpRequest.Done
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return isDone; }
            }
                        
            #region IHttpRequest implementation

            /// <summary>
            /// Blocks until the request is done (its callbacks have run) or cancelled.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            bool IHttpRequest.Wait()
            {
                return Wait(Timeout.Infinite);
            }

            /// <summary>
            /// Returns true if the done event was set within the timeout and false on timeout.
            /// Timeout.Infinite (-1) waits without limit. The event is manual-reset, so every
            /// waiter is released, and later calls return at once.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool Wait(int timeoutInMilliseconds)
            {
                return doneEvent.WaitOne(timeoutInMilliseconds);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            void IHttpRequest.Cancel()
            {
                dispatcher.CancelRequest(this);
            }

            #endregion

            /// <summary>
            /// Set only by the dispatcher's CancelRequest and copied into CallbackArgs.IsCanceled
            /// by Finish.
            /// </summary>
            public bool IsCanceled
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return isCanceled; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { isCanceled = value; }
            }

            /// <summary>
            /// Locked because joined requests add callbacks from caller threads while Finish may be
            /// copying the list on a pool thread. A callback added after that copy is not called
            /// for this run.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void AddCallback(Callback callback)
            {
                lock (callbacks)
                    callbacks.Add(callback);
            }

            /// <summary>
            /// Resends this same object. Callbacks registered so far run again when it finishes.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Retry()
            {
                isDone = false;
                exception = null;
                SendRequest();
            }

            /// <summary>
            /// Copies the source's callbacks into this request so they run when this one finishes.
            /// The source's own list is left unchanged.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Redirect(DispatchedRequest sourceRequest)
            {
                lock (sourceRequest.callbacks)
                    foreach (var callback in sourceRequest.callbacks)
                        AddCallback(callback);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Resume()
            {
                dispatcher.TryProcessNextRequests();
            }

            /// <summary>
            /// Called outside the dispatcher lock. WebRequest.Create throws here for an unsupported
            /// URI scheme, and dispatchNextRequest catches that. Failures of BeginGetResponse
            /// instead arrive through the catch on the pool thread.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SendRequest()
            {
                // Set again here because Retry reaches this method without going through the
                // scheduler.
                InProgress = true;
                var request = (HttpWebRequest)WebRequest.Create(url);
                if (header != null)
                    request.Headers.Add(header);
                if (credentials != null)
                    request.Credentials = credentials;
                // Begun from a pool thread, so the response never waits for the caller's (GUI)
                // synchronization context.
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    try
                    {
                        request.BeginGetResponse(CallBack, request);
                    }
                    catch (Exception e)
                    {
                        Fail(e);
                    }
                });
            }

            /// <summary>
            /// Completion of BeginGetResponse. An HTTP error status makes EndGetResponse throw a
            /// WebException, which becomes the request's Exception with no response fields set.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void CallBack(IAsyncResult asyncResult)
            {
                try
                {
                    using (var response = ((HttpWebRequest)asyncResult.AsyncState).EndGetResponse(asyncResult))
                    using (var stream = response.GetResponseStream())
                    {
                        // With a caller stream, the body is written there and left unread.
                        // Otherwise it is buffered in memory to fill the byte and string fields.
                        var target = outStream ?? new MemoryStream();
                        stream.CopyTo(target);
                        if (outStream == null)
                        {
                            responseAsBytes = ((MemoryStream)target).ToArray();
                            // Only String mode decodes, as UTF-8. Binary, and Stream mode without
                            // an out stream, keep just the bytes.
                            if (responseMode == ResponseMode.String)
                                responseAsString = Encoding.UTF8.GetString(responseAsBytes);
                        }
                    }
                }
                catch (Exception e)
                {
                    exception = e;
                }
                // Reached on both success and failure, so waiters and callbacks are released
                // either way.
                Finish();
            }

            /// <summary>
            /// Requests for the same address, headers and response mode are similar and may be joined.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override int GetHashCode()
            {
                return CalculateHash();
            }

            /// <summary>
            /// A request that writes into a caller stream compares unequal to every request, so it
            /// never matches a similar one. Other requests are equal when URL, mode and headers
            /// match.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override bool Equals(object obj)
            {
                var other = obj as DispatchedRequest;
                return other != null && other.url == url && other.responseMode == responseMode
                    && other.outStream == null && outStream == null && Compare(header, other.header);
            }

            /// <summary>
            /// Headers are left out of the hash but checked by Equals, so requests that differ only
            /// in headers share a hash yet stay unequal. Example: a String-mode (0) request hashes
            /// to the URL's hash XOR 0.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private int CalculateHash()
            {
                return url.GetHashCode() ^ (int)responseMode;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            static private bool Compare(NameValueCollection first, NameValueCollection second)
            {
                // A null collection equals another null or an empty one. For example, null vs. an
                // empty collection gives true, while null vs. one header gives false.
                if (first == null || second == null)
                    return first == second || (first ?? second).Count == 0;
                // Keys are matched through the indexer, which joins repeated values with commas,
                // so values are compared as those joined strings.
                return first.Count == second.Count
                    && first.AllKeys.All(key => first[key] == second[key]);
            }

            /// <summary>
            /// Records the error and finishes normally, so callbacks get it in
            /// CallbackArgs.Exception.
            /// </summary>
            public void Fail(Exception e)
            {
                exception = e;
                Finish();
            }

            /// <summary>
            /// Marks the request done, runs its callbacks and lets the dispatcher send the next one.
            /// </summary>
            public void Finish()
            {
                InProgress = false;
                isDone = true;
                Callback[] toCall;
                // The list is copied under the lock so AddCallback on another thread cannot change
                // it while callbacks are running.
                lock (callbacks)
                    toCall = callbacks.ToArray();
                // ResponseAsStream is passed only in Stream mode. For other modes it is null even
                // if an out stream was given.
                var args = new CallbackArgs(dispatcher, url, tag, responseMode, responseAsString, responseAsBytes,
                    responseMode == ResponseMode.Stream ? outStream : null, isCanceled, exception);
                foreach (var callback in toCall)
                    callback(args);
                // Set after the callbacks, so Wait returns only once they have run.
                doneEvent.Set();
                // Last step: it removes this request from the queue and lets the next ones start.
                dispatcher.OnRequestDone(this);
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
            /// Holds the constructor's callback and those added for joined requests.
            /// </summary>
            readonly List<Callback> callbacks = new List<Callback>();

            string responseAsString;
            byte[] responseAsBytes;
            bool isDone;
            Exception exception;

            IWebRequestAsyncResult asyncResult;

            /// <summary>
            /// Volatile because SendRequest and Finish write it on pool threads while the scheduler
            /// reads it under the dispatcher lock. True means the request counts against the
            /// concurrency limit.
            /// </summary>
            public volatile bool InProgress;

            bool isCanceled;

            /// <summary>
            /// Manual-reset and never reset here, so once set it releases every present and later
            /// Wait.
            /// </summary>
            readonly ManualResetEvent doneEvent = new ManualResetEvent(false);

            #endregion
        }

    	#endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpRequestDispatcher(ICore core)
            : this(core, DefaultMaxConcurrentRequests)
        {
        }

        /// <summary>
        /// The limit is not checked. With zero or less, TryProcessNextRequests breaks before
        /// sending anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HttpRequestDispatcher(ICore core, int maxConcurrentRequestsCount)
        {
            this.core = core;
            MaxConcurrentRequestsCount = maxConcurrentRequestsCount;
            requestsToProcess = new OrderedDictionary<DispatchedRequest, DispatchedRequest>();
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
            // Short overloads fill in: no headers, no credentials, no joining, String mode, no out
            // stream.
            return RequestUrl(url, null, null, false, ResponseMode.String, null, null, callback);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IHttpRequest RequestUrl(Uri url, ICredentials credentials, Callback callback)
        {
            return RequestUrl(url, null, credentials, false, ResponseMode.String, null, null, callback);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IHttpRequest RequestUrl(Uri url, object tag, Callback callback)
        {
            return RequestUrl(url, null, null, false, ResponseMode.String, null, tag, callback);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IHttpRequest RequestUrl(Uri url, ICredentials credentials, object tag, Callback callback)
        {
            return RequestUrl(url, null, credentials, false, ResponseMode.String, null, tag, callback);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IHttpRequest RequestUrl(Uri url, bool bJoinSimilarRequests, object tag, Callback callback)
        {
            return RequestUrl(url, null, null, bJoinSimilarRequests, ResponseMode.String, null, tag, callback);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IHttpRequest RequestUrl(Uri url, NameValueCollection header, bool bJoinSimilarRequests, object tag, Callback callback)
        {
            return RequestUrl(url, header, null, bJoinSimilarRequests, ResponseMode.String, null, tag, callback);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IHttpRequest RequestUrl(Uri url, NameValueCollection header, ICredentials credentials, bool bJoinSimilarRequests, object tag, Callback callback)
        {
            return RequestUrl(url, header, credentials, bJoinSimilarRequests, ResponseMode.String, null, tag, callback);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IHttpRequest RequestUrl(Uri url, NameValueCollection header, ICredentials credentials, bool bJoinSimilarRequests, ResponseMode responseMode, object tag, Callback callback)
        {
            return RequestUrl(url, header, credentials, bJoinSimilarRequests, responseMode, null, tag, callback);
        }

        /// <summary>
        /// Never joined. The body is written to outStream, which stays the caller's, and comes back
        /// as ResponseAsStream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IHttpRequest RequestUrl(Uri url, NameValueCollection header, ICredentials credentials, Stream outStream, object tag, Callback callback)
        {
            return RequestUrl(url, header, credentials, false, ResponseMode.Stream, outStream, tag, callback);
        }        

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IHttpRequest RequestUrl(Uri url, NameValueCollection header, ICredentials credentials, bool bJoinSimilarRequests, ResponseMode responseMode, Stream outStream, object tag, Callback callback)
        {
            // Interlocked keeps ids unique when several threads call RequestUrl at once.
            var request = new DispatchedRequest(this, Interlocked.Increment(ref calcUniqueIdForRequester),
                url, header, credentials, responseMode, outStream, tag, callback);
            lock (requestsToProcess)
            {
                DispatchedRequest similar;
                // On a match, the new object is dropped and the existing one is returned. Cancel
                // through any joined handle therefore cancels the shared request for every caller.
                if (bJoinSimilarRequests && requestsToProcess.TryGetValue(request, out similar))
                {
                    similar.AddCallback(callback);
                    return similar;
                }
            }
            EnqueueRequest(request, callback);
            return request;
        }

        /// <summary>
        /// Ignores foreign request objects and repeat calls. A request already sending only gets
        /// the flag, which its callbacks later see in CallbackArgs.IsCanceled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CancelRequest(IHttpRequest request)
        {
            var dispatched = request as DispatchedRequest;
            if (dispatched == null || dispatched.IsCanceled)
                return;
            dispatched.IsCanceled = true;
            bool waiting;
            lock (requestsToProcess)
                waiting = !dispatched.InProgress && requestsToProcess.Remove(dispatched);
            if (waiting)
                dispatched.Finish();
        }

        /// <summary>
        /// Called by Finish after the callbacks have run.
        /// </summary>
        private void OnRequestDone(DispatchedRequest request)
        {
            lock (requestsToProcess)
            {
                DispatchedRequest queued;
                // ReferenceEquals stops a later equal request that took this one's place in the
                // queue from being removed in its stead.
                if (requestsToProcess.TryGetValue(request, out queued) && ReferenceEquals(queued, request))
                    requestsToProcess.Remove(request);
            }
            TryProcessNextRequests();
        }

        #endregion

        /// <summary>
        /// The callback is already in the request, so this method only places the request and
        /// starts sending.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnqueueRequest(DispatchedRequest requestForAdding, Callback callback)
        {
            lock (requestsToProcess)
            {
                // A similar request in the queue already: this one waits until it is done.
                if (requestsToProcess.ContainsKey(requestForAdding))
                    pending.Enqueue(requestForAdding);
                else
                    requestsToProcess.Add(requestForAdding, requestForAdding);
            }
            TryProcessNextRequests();
        }

        /// <summary>
        /// Starts at most MaxConcurrentRequestsCount requests in queue order. Example: with a limit
        /// of 8, 6 running and 3 waiting, the first 2 waiting requests start, and the third waits
        /// for a finish.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TryProcessNextRequests()
        {
            var toSend = new List<DispatchedRequest>();
            lock (requestsToProcess)
            {
                // Promotion stops at the first pending head whose equal request is still queued,
                // so later pending requests wait behind it even when unrelated.
                while (pending.Count > 0 && !requestsToProcess.ContainsKey(pending.Peek()))
                {
                    var next = pending.Dequeue();
                    requestsToProcess.Add(next, next);
                }
                var running = requestsToProcess.Values.Count(r => r.InProgress);
                foreach (var request in requestsToProcess.Values.Where(r => !r.InProgress).ToList())
                {
                    if (running >= MaxConcurrentRequestsCount)
                        break;
                    request.InProgress = true;
                    toSend.Add(request);
                    running++;
                }
            }
            // Sending happens after the lock is released, so the callbacks run by a failed send do
            // not hold up the queue.
            foreach (var request in toSend)
                dispatchNextRequest(request);
        }

        /// <summary>
        /// A send failure is logged and turned into a failed result, so the request still finishes
        /// and frees its slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void dispatchNextRequest(DispatchedRequest request)
        {
            try
            {
                request.SendRequest();
            }
            catch (Exception e)
            {
                onIncorrectUri(e);
                request.Fail(e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void onIncorrectUri(Exception e)
        {
            // With no core or no log, nothing is logged.
            core?.Log?.Debug(e.Message, e);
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

        /// <summary>
        /// Requests similar to one in requestsToProcess, waiting for it to finish.
        /// </summary>
        readonly Queue<DispatchedRequest> pending = new Queue<DispatchedRequest>();
        #endregion

        #region Enums

        /// <summary>
        /// String buffers the body and decodes it as UTF-8, and Binary only buffers it. Stream
        /// writes into the caller's stream, or buffers like Binary if none was given.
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
