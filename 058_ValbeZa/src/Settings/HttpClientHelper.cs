/*
 * Runs HTTP downloads and uploads on thread-pool threads using the Begin/End asynchronous pattern.
 * Each Begin method wraps its request in a delegate, and BeginAsyncOperation queues it, stores its
 * result or exception in an AsyncOperationResult and then invokes the callback. The End methods
 * block until completion, rethrow a stored error and cast the result. Every WebClient comes from
 * CreateClient, which adds the caller's headers and a bearer token read from the site's start
 * page. That token is cached in static fields shared by all instances under one lock and is read
 * again after TokenLifetime.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using EquityResearch;
using NextDataModel;

namespace Settings
{

    internal sealed class HttpClientHelper
    {
        /// <summary>
        /// Guards the token cache, so only one thread downloads the start page at a time and the
        /// others wait, then reuse its token.
        /// </summary>
        private static readonly object _processLock;

        /// <summary>
        /// A null token is never reused, so while the page yields none, each new client fetches the
        /// page again.
        /// </summary>
        private static string _cachedToken;

        /// <summary>
        /// Taken in UTC, so clock changes for local time do not affect the lifetime check.
        /// </summary>
        private static DateTime _cachedTokenTime;

        /// <summary>
        /// The web session's access token is read again from the site's page after this time.
        /// </summary>
        private static readonly TimeSpan TokenLifetime = TimeSpan.FromMinutes(30);

        public void BeginDownloadString(Uri uri, NameValueCollection headers, AsyncCallback callback, object o)
        {
            Func<object> createResult = delegate
            {
                using (var client = CreateClient(uri, headers))
                    return Encoding.UTF8.GetString(client.DownloadData(uri));
            };
            BeginAsyncOperation(createResult, callback, o);
        }

        public void BeginUploadData(Uri uri, NameValueCollection headers, byte[] body, AsyncCallback o, object s)
        {
            Func<object> createResult = delegate
            {
                using (var client = CreateClient(uri, headers))
                    return Encoding.UTF8.GetString(client.UploadData(uri, body));
            };
            BeginAsyncOperation(createResult, o, s);
        }

        public void BeginDownloadData(Uri uri, int count, AsyncCallback callback, object o)
        {
            Func<object> result = delegate
            {
                using (var client = CreateClient(uri, null))
                {
                    var data = client.DownloadData(uri);
                    // A count of zero or less keeps the whole body. For example, with a count of
                    // 1024, a 5000-byte body is cut to its first 1024 bytes, though all of it is
                    // still downloaded.
                    if (count > 0 && data.Length > count)
                        Array.Resize(ref data, count);
                    return data;
                }
            };
            BeginAsyncOperation(result, callback, o);
        }

        /// <summary>
        /// Downloads one earnings page, then the instruments and the key metrics of its entries (their ids added
        /// to the given addresses), into one EquityResearchResponse that EndGetResponse gives.
        /// </summary>
        public void BeginGetResponse(Uri earningsUri, string instrumentsUri, string keyMetricsUri, AsyncCallback callback, object o)
        {
            Func<object> createResult = delegate
            {
                var response = new EquityResearchResponse();
                // One client serves all three requests, so they share the same headers and token.
                using (var client = CreateClient(earningsUri, null))
                {
                    var page = Newtonsoft.Json.JsonConvert.DeserializeObject<EarningsCalendar.EarningsPage>(Encoding.UTF8.GetString(client.DownloadData(earningsUri)));
                    response.SetEarningsPage(page);
                    // Instrument ids are deduplicated and comma-joined. For example, ids 7, 7 and
                    // 9 become "7,9". A null page or null list gives an empty id string.
                    var ids = string.Join(",", (page?.Earnings ?? new System.Collections.Generic.List<EarningsData.EarningsEntry>()).Select(e => e.InstrumentId).Distinct());
                    response.SetEarningsEntries(Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<InstrumentData.InstrumentInfo>>(
                        Encoding.UTF8.GetString(client.DownloadData(new Uri(earningsUri, instrumentsUri + ids)))));
                    response.SetKeyMetricsEntries(Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<KeyMetricsData.KeyMetricsEntry>>(
                        Encoding.UTF8.GetString(client.DownloadData(new Uri(earningsUri, keyMetricsUri + ids)))));
                }
                return response;
            };
            BeginAsyncOperation(createResult, callback, o);
        }

        public string EndDownloadString(IAsyncResult ar, Encoding encoding)
        {
            // Blocks the caller until the worker has stored a result or an error.
            AsyncOperationResult result = (AsyncOperationResult)ar;
            result.Complete();
            if (result.GetError() != null)
            {
                throw result.GetError();
            }
            return (string)result.GetResult();
        }

        public EquityResearchResponse EndGetResponse(IAsyncResult ar)
        {
            AsyncOperationResult result = (AsyncOperationResult)ar;
            result.Complete();
            if (result.GetError() != null)
            {
                throw result.GetError();
            }
            return (EquityResearchResponse)result.GetResult();
        }

        /// <summary>
        /// A client with the given headers and, when the site's page gives one, the web session's access token.
        /// </summary>
        private static WebClient CreateClient(Uri uri, NameValueCollection headers)
        {
            // The caller's headers are added first, so a token found below replaces any
            // Authorization header they contain.
            var client = new WebClient();
            if (headers != null)
                client.Headers.Add(headers);
            // This can make a request to the start page before the client's own request, whenever
            // the cached token has expired.
            var token = GetToken(uri);
            if (!string.IsNullOrEmpty(token))
                client.Headers[HttpRequestHeader.Authorization] = "Bearer " + token;
            return client;
        }

        /// <summary>
        /// Reads the access token from the page data of the site's start page (its __NEXT_DATA__ script) and
        /// keeps it for TokenLifetime.
        /// </summary>
        private static string GetToken(Uri uri)
        {
            lock (_processLock)
            {
                // A cached token younger than TokenLifetime is reused, with no request.
                if (_cachedToken != null && DateTime.UtcNow - _cachedTokenTime < TokenLifetime)
                    return _cachedToken;
                string page;
                using (var client = new WebClient())
                    page = Encoding.UTF8.GetString(client.DownloadData(new Uri(uri, "/")));
                const string marker = "id=\"__NEXT_DATA__\"";
                var start = page.IndexOf(marker, StringComparison.Ordinal);
                // Without the marker the cache is left unchanged and no token is used.
                if (start < 0)
                    return null;
                // The JSON starts after the '>' that closes the marked script tag and ends before
                // the next "</script>". In <script id="__NEXT_DATA__"
                // type="application/json">{...}</script>, that is {...}.
                start = page.IndexOf('>', start) + 1;
                var json = page.Substring(start, page.IndexOf("</script>", start, StringComparison.Ordinal) - start);
                var envelope = Newtonsoft.Json.JsonConvert.DeserializeObject<NextDataEnvelope>(json);
                // Any missing level of the nesting gives a null token, which is still timestamped.
                _cachedToken = envelope?.Props?.PageProps?.AccessToken;
                _cachedTokenTime = DateTime.UtcNow;
                return _cachedToken;
            }
        }

        private static void BeginAsyncOperation(Func<object> createResult, AsyncCallback callback, object o)
        {
            AsyncOperationResult result = new AsyncOperationResult(o);
            // The work always runs on a pool thread, never on the caller's thread.
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    result.SetResult(createResult());
                }
                catch (Exception error)
                {
                    result.SetError(error);
                }
                finally
                {
                    // Running the callback in finally means it fires after both success and
                    // failure, and only once the result or error has been stored.
                    callback?.Invoke(result);
                }
            });
        }

        static HttpClientHelper()
        {
            _processLock = new object();
        }

        /// <summary>
        /// All fields are read and written under _syncRoot. SetResult and SetError take that lock
        /// and then re-enter it through the IsCompleted setter, which works because Monitor locks
        /// are re-entrant.
        /// </summary>
        private sealed class AsyncOperationResult : IAsyncResult
        {
            private readonly object _asyncState;

            private ManualResetEvent _handle;

            private readonly object _syncRoot;

            private bool _isCompleted;

            private object _result;

            private Exception _error;

            public AsyncOperationResult(object asyncState)
            {
                _asyncState = asyncState;
                _syncRoot = new object();
            }

            public object AsyncState
            {
                get
                {
                    return _asyncState;
                }
            }

            public bool CompletedSynchronously
            {
                get
                {
                    // Always false, because BeginAsyncOperation always queues the work.
                    return false;
                }
            }

            public bool IsCompleted
            {
                get
                {
                    lock (_syncRoot)
                    {
                        return _isCompleted;
                    }
                }
                private set
                {
                    lock (_syncRoot)
                    {
                        _isCompleted = value;
                        if (value && _handle != null)
                        {
                            // A handle created before completion is signalled here; one created
                            // afterwards starts signalled in AsyncWaitHandle.
                            _handle.Set();
                        }
                    }
                }
            }

            public object GetResult()
            {
                lock (_syncRoot)
                {
                    return _result;
                }
            }

            public void SetResult(object value)
            {
                lock (_syncRoot)
                {
                    _result = value;
                    IsCompleted = true;
                }
            }

            public Exception GetError()
            {
                lock (_syncRoot)
                {
                    return _error;
                }
            }

            public void SetError(Exception error)
            {
                lock (_syncRoot)
                {
                    _error = error;
                    IsCompleted = true;
                }
            }

            public WaitHandle AsyncWaitHandle
            {
                get
                {
                    lock (_syncRoot)
                    {
                        if (_handle == null)
                        {
                            // The handle is created lazily, in the signalled state if the
                            // operation has already finished.
                            _handle = new ManualResetEvent(_isCompleted);
                        }
                        return _handle;
                    }
                }
            }

            public void Complete()
            {
                // Polls every 100 ms rather than waiting on the handle, so an End call returns up
                // to 100 ms after completion.
                while (!IsCompleted)
                {
                    Thread.Sleep(100);
                }
            }
        }
    }
}
