/*
 * Keeps a market-data event stream open over HTTP and sends subscription changes to the server in
 * throttled batches. Subscribe and Unsubscribe queue requests in a locked list and set a wake-up
 * event. A timer drains the list each interval, posts one batch per event type and puts failed
 * requests back. A dedicated thread waits for the wake-up event, then reopens the stream with a
 * newly built HttpClient that carries the session cookie. It raises Connected on the first line,
 * MarketData for each parsed line and Disconnected when a session ends, until Stop cancels both
 * token sources and the timer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.RalvoZa.Configuration;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.RalvoZa.Helper;
using Newtonsoft.Json;

namespace ValbeZa.RalvoZa.Impl
{
    internal class DxFeedReader : IDisposable
    {
        private string GetEventsStreamUrl => $"{_settings.ApiServerHost}/db-connect/api/v1/subscription";

        /// <summary>
        /// Pending requests; Subscribe, Unsubscribe and the timer tick touch the list only while
        /// holding a lock on the list itself.
        /// </summary>
        private readonly List<Request> _requests = new List<Request>();
        /// <summary>
        /// Auto-reset, so one Set releases one wait on the reader thread; Stop also sets it so that
        /// a waiting reader wakes and sees the cancellation.
        /// </summary>
        private readonly AutoResetEvent _requestChanged = new AutoResetEvent(false);
        /// <summary>
        /// Cancelled only by Stop; once it is set, the reader thread's outer loop ends and is not
        /// restarted.
        /// </summary>
        private readonly CancellationTokenSource _pollingTokenSource = new CancellationTokenSource();
        private CancellationTokenSource _readerTokenSource;
        private readonly RealtimeConnector _connector;
        private readonly Thread _feedEventsReader;
        private Timer _requestTimer;
        private readonly FeedSettings _settings;
        /// <summary>
        /// Holds 0 or 1 and is swapped with Interlocked so Connected is raised once per session; it
        /// is reset to 0 when the session ends.
        /// </summary>
        private int _connected;
        private int _lastEventTime;
        private int _lastHeartbeat;
        private readonly string _cookieDomain;
        private readonly string _feedUser;
        private readonly string _feedPassword;
        private HttpClient _httpClient;
        private CookieContainer _cookieContainer = new CookieContainer();

        private string SessionToken
        {
            get
            {
                // Takes the newest cookie of any name for the host, ordered by TimeStamp, and
                // yields null when the container holds none.
                var cookies = _cookieContainer?.GetCookies(new Uri(_settings.ApiServerHost)).Cast<Cookie>().ToList();
                var cookie = cookies?.OrderByDescending(c => c.TimeStamp).FirstOrDefault();
                return cookie?.Value;
            }
        }

        private string SessionsUrl => $"{_settings.ApiServerHost}/sessions";

        internal event EventHandler Disconnected;
        internal event EventHandler<MarketDataResponse> MarketData;
        internal event EventHandler Connected;
        protected virtual bool StartFeedEventsReaderThreadThread => true;

        internal DxFeedReader(RealtimeConnector connector, FeedSettings s)
        {
            _connector = connector;
            _settings = s;
            _feedUser = _settings.ApiServerAccount;
            _feedPassword = _settings.ApiServerSecret;
            _cookieDomain = s.ApiServerHost.ToLower()
                .Replace("http://", "")
                .Replace("https://", "")
                .Split(':', '/')[0]; // a cookie's domain holds no port or path

            // A subclass that overrides the property to return false gets no reader thread, so no
            // stream is opened; the request timer still runs.
            if (StartFeedEventsReaderThreadThread)
            {
                _feedEventsReader = new Thread(ReadDxFeedEvents);
                _feedEventsReader.Start();
            }

            // The queued subscriptions are posted at the throttler's interval, on a timer of the reader's own (the
            // core's timer service ticks on the main window's thread, and the feed connects on a worker thread).
            var interval = (int)_settings.RcThrottlerInterval.TotalMilliseconds;
            _requestTimer = new Timer(state => RequestTimerTick(null, interval, state), null, interval, interval);

            ValbeZa.API.CallbackHandler.GetInstance().RegisterGarbageCollectionListener(Release);
        }

        public void Dispose() => Release(null);
        /// <summary>
        /// This only queues the request; nothing is sent until the next timer tick, so calls made
        /// within one interval go out together.
        /// </summary>
        public void Subscribe(string symbol, dxFeedEventType eventType)
        {
            var request = new Request(symbol, eventType, true);
            lock (_requests) _requests.Add(request);
            _requestChanged.Set();
        }

        public void Unsubscribe(string symbol, dxFeedEventType eventType)
        {
            var request = new Request(symbol, eventType, false);
            lock (_requests) _requests.Add(request);
            _requestChanged.Set();
        }

        /// <summary>
        /// Exceptions are caught per event-type group, so a failing batch does not keep the other
        /// groups from being sent in the same tick.
        /// </summary>
        private async void RequestTimerTick(ITimerService a, int b, object c)
        {
            List<Request> requests;
            lock (_requests)
            {
                // Sorting by creation time keeps a subscribe and a later unsubscribe for the same
                // symbol in order; OrderBy is stable, so requests with equal timestamps keep their
                // queue order.
                requests = _requests.OrderBy(x => x.Timestamp).ToList();
                _requests.Clear();
            }

            var failed = new List<Request>();
            foreach (var group in requests.GroupBy(x => x.EventType))
            {
                try
                {
                    var rejected = await SendRequests(MakeFeedRequestUrl(GetSessionToken(), group), group);
                    failed.AddRange(rejected);
                }
                catch (Exception e)
                {
                    LogException(e);
                    failed.AddRange(group);
                }
            }

            // Failed requests are put at the front, but the next tick sorts by timestamp again, so
            // they keep their original place relative to newer requests.
            if (failed.Count > 0)
                lock (_requests) _requests.InsertRange(0, failed);
        }

        /// <summary>
        /// Posts with the connector's client, not the streaming client; the body holds one
        /// Request.ToString() per line.
        /// </summary>
        private async Task<IEnumerable<Request>> SendRequests(Uri url, IEnumerable<Request> requests)
        {
            var lastRequestTime = DateTime.UtcNow;

            try
            {
                if (requests == null || !requests.Any())
                    return Enumerable.Empty<Request>();

                var response = await _connector.Connection.Client.PostAsync(url,
                    new StringContent(string.Join("\n", requests.Select(x => x.ToString()))));
                // Only the status code decides success; a non-success code returns the whole batch
                // as failed, while an exception from PostAsync escapes to the caller, which logs it
                // and re-queues the batch.
                if (response.IsSuccessStatusCode) return Enumerable.Empty<Request>();

                Log.Print($"Error processing requests: {response.StatusCode}");
                return requests;
            }
            finally
            {
                // The finally also times a post that throws, and logs any call slower than one
                // second.
                if (DateTime.UtcNow - lastRequestTime > TimeSpan.FromMilliseconds(1000))
                    Log.Print("Requesting took too long");
            }
        }

        /// <summary>
        /// Each pass of the outer loop is one reader session: it waits for the wake-up event, then
        /// reopens the stream each time Read returns, until the reader token is cancelled or an
        /// exception ends the session.
        /// </summary>
        private async void ReadDxFeedEvents()
        {
            while (_readerTokenSource == null && !_pollingTokenSource.IsCancellationRequested)
            {
                Thread.Sleep(1);
                _readerTokenSource = new CancellationTokenSource();
                // Only Subscribe, Unsubscribe and Stop set this event, so no stream is opened
                // before the first queued request.
                await _requestChanged.WhenOneAsync(_readerTokenSource.Token);
                if (_pollingTokenSource.IsCancellationRequested)
                {
                    _readerTokenSource.Dispose();
                    _readerTokenSource = null;
                    break;
                }

                try
                {
                    while (_readerTokenSource.IsCancellationRequested == false)
                        await Read(_readerTokenSource.Token);
                }
                catch (Exception e)
                {
                    LogException(e);
                    // A read error stops the whole reader, timer included, because Stop cancels
                    // the polling source that the outer loop checks.
                    Stop(null);
                }
                finally
                {
                    _readerTokenSource.Dispose();
                    _readerTokenSource = null;
                    // Clearing the flag lets the next session raise Connected again; Disconnected
                    // follows every session end, whether by error or by cancellation.
                    Interlocked.Exchange(ref _connected, 0);
                    OnDisconnected();
                }
            }


            Log.Print("DxFeedReader reader stopped");
        }

        private void LogException(Exception e)
        {
            Log.Print(e.Message);
            Log.Print(e.StackTrace);
            Log.Print(e.Source);
        }

        private void OnDisconnected()
        {
            Disconnected?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Each call opens a new stream with a new client and reads until the stream ends or a
        /// token is cancelled; returning lets the caller's loop reconnect.
        /// </summary>
        private async Task Read(CancellationToken cancellationToken)
        {
            var token = GetReaderCancelationToken();
            using (var stream = await GetClient().GetStreamAsync(GetEventsStreamUrl))
            using (var reader = new StreamReader(stream))
            {
                while (!token.IsCancellationRequested && !cancellationToken.IsCancellationRequested)
                {
                    var data = await ReadAsync(reader, cancellationToken);
                    if (data == null)
                        break;

                    CheckConnected(data);
                    OnMarketData(data);
                }
            }
        }

        private void DisposeHttpClient()
        {
            _httpClient?.Dispose();
            _httpClient = null;
        }

        private string GetSessionToken() => SessionToken ?? string.Empty;

        /// <summary>
        /// The previous client and its handler are disposed first; the cookie container is shared,
        /// so cookies from earlier responses survive.
        /// </summary>
        private HttpClient GetClient()
        {
            DisposeHttpClient();
            var handler = new HttpClientHandler
            {
                UseCookies = true,
                CookieContainer = _cookieContainer
            };

            // Reuses the name of any cookie whose name contains "oauth" in any case, or falls back
            // to "OAuth-Token", and writes the current session token into it.
            var tokenCookie = handler.CookieContainer.GetCookies(new Uri(_settings.ApiServerHost))
                .Cast<Cookie>()
                .FirstOrDefault(c => c.Name.ToLower().Contains("oauth"));

            handler.CookieContainer.Add(new Uri(_settings.ApiServerHost),
                new Cookie(tokenCookie?.Name ?? "OAuth-Token", GetSessionToken()) { Domain = _cookieDomain });
            handler.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;

            // The handler is disposed with the client because disposeHandler is true.
            return _httpClient = new HttpClient(handler, true);
        }

        /// <summary>
        /// Example: a group of one event type with symbols A and B gives the query
        /// "&lt;type&gt;=A,B", and several types would be joined with "&amp;". The subscribe or
        /// unsubscribe direction goes in the body, not in the URL.
        /// </summary>
        private Uri MakeFeedRequestUrl(string sessionToken, IEnumerable<Request> requests)
        {
            var sub = string.Join("&", requests
                .GroupBy(x => x.EventType)
                .Select(x => $"{x.Key.ToString()}={string.Join(",", x.Select(r => r.Symbol))}"));

            return new Uri($"{SessionsUrl}/{sessionToken}/subscription?{sub}");
        }

        private CancellationToken GetReaderCancelationToken()
        {
            Interlocked.Exchange(ref _lastEventTime, Environment.TickCount);
            return _readerTokenSource?.Token ?? _pollingTokenSource.Token;
        }

        /// <summary>
        /// Every line counts as a heartbeat; only the swap from 0 to 1 logs and raises Connected.
        /// </summary>
        private void CheckConnected(string data)
        {
            if (data == null) return;
            _lastHeartbeat = Environment.TickCount;
            if (Interlocked.Exchange(ref _connected, 1) == 1) return;
            Log.Print("Connected to DxFeed");
            Connected?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Each line is one JSON document; a malformed line is logged and skipped instead of ending
        /// the stream, and a null result raises nothing.
        /// </summary>
        private void OnMarketData(string data)
        {
            MarketDataResponse response;
            try
            {
                response = JsonConvert.DeserializeObject<MarketDataResponse>(data);
            }
            catch (JsonException e)
            {
                Log.Print($"Unreadable event: {e.Message}");
                return;
            }
            if (response != null)
                MarketData?.Invoke(this, response);
        }

        /// <summary>
        /// Returns null at the end of the stream or on cancellation, which ends Read's loop; the
        /// synchronous ReadLine that follows the yield takes no token.
        /// </summary>
        private async Task<string> ReadAsync(StreamReader sr, CancellationToken cancellationToken)
        {
            if (!sr.EndOfStream && cancellationToken.IsCancellationRequested == false)
            {
                await Task.Yield();

                var data = sr.ReadLine();

                return data;
            }

            return null;
        }

        /// <summary>
        /// Setting the event wakes a blocked reader, disposing the timer stops new batches, and
        /// cancelling both sources ends the waiting and reading loops.
        /// </summary>
        private void Stop(IGuiManager a)
        {
            _requestChanged.Set();
            _requestTimer?.Dispose();
            _pollingTokenSource.Cancel();
            _readerTokenSource?.Cancel();
        }

        private void Release(IGuiManager a)
        {
            Stop(a);
            DisposeHttpClient();
        }

        private class Request
        {
            private readonly string _symbol;
            private readonly dxFeedEventType _eventType;
            private readonly bool _isSubscription;
            private readonly DateTime _timestamp;

            public string Symbol => _symbol;
            public dxFeedEventType EventType => _eventType;
            public bool IsSubscription => _isSubscription;
            public DateTime Timestamp => _timestamp;

            public Request(string symbol, dxFeedEventType eventType, bool isSubscription)
            {
                _symbol = symbol;
                _eventType = eventType;
                _isSubscription = isSubscription;
                _timestamp = DateTime.UtcNow;
            }

            /// <summary>
            /// Equality ignores the timestamp, so requests with the same symbol, type and direction
            /// made at different times compare equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                return obj is Request other
                       && string.Equals(Symbol, other.Symbol)
                       && EventType.Equals(other.EventType)
                       && IsSubscription == other.IsSubscription;
            }

            public override int GetHashCode()
            {
                unchecked
                {
                    var hash = Symbol?.GetHashCode() ?? 0;
                    hash = (hash * 397) ^ EventType.GetHashCode();
                    hash = (hash * 397) ^ IsSubscription.GetHashCode();
                    return hash;
                }
            }

            /// <summary>
            /// Example: a subscription for symbol A gives "subscribe:&lt;type&gt;:A", and
            /// SendRequests joins these strings with newlines.
            /// </summary>
            public override string ToString()
            {
                return $"{(IsSubscription ? "subscribe" : "unsubscribe")}:{EventType}:{Symbol}";
            }
        }
    }
}
