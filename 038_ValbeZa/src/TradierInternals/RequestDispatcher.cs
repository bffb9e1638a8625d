/*
 * Queues API requests and sends them over HTTP, throttled per request category, and also offers
 * direct send paths that bypass the queue. Enqueue adds a request and starts a Dispatch loop. The
 * loop peeks at the head under the queue lock and asks TryLimit whether it may go. It then either
 * sends the request through SendHttpAsync or blocks on a slot's wait handle for up to a second
 * before trying again. HandleApiResponse rebuilds slots from rate-limit headers on POST and DELETE
 * responses. Send tokens come from one shared cancellation source, which Shutdown cancels.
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
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;
using ValbeZa.Tradier;
using ValbeZa.Tradier.Commands;
using ValbeZa.Tradier.Helpers;
using DatafeedEvents;
using OAuthLogin;

namespace TradierInternals
{
    sealed class RequestDispatcher
    {
        private static readonly TimeSpan ratelimitimplodestate = TimeSpan.FromMinutes(1);
        /// <summary>
        /// Requests wait here in arrival order, and every access goes through lock(taskQueue). A
        /// request leaves the queue only when TryLimit allows it.
        /// </summary>
        private readonly Queue<IApiRequest> taskQueue = new Queue<IApiRequest>();
        /// <summary>
        /// Holds at most one slot per LimitType, because slot equality uses only the type. Adding a
        /// second slot of the same type is a no-op that keeps the existing one.
        /// </summary>
        private readonly HashSet<RateLimitSlot> rateLimits = new HashSet<RateLimitSlot>();
        private readonly OAuthClient settings;
        private readonly TradierConnection.TradierSession session;
        /// <summary>
        /// Parent of every token made by CreateTimeoutToken, so cancelling it here reaches all of
        /// them.
        /// </summary>
        private readonly CancellationTokenSource cancellation;

        private EventHandler<RateLimitSlot> slotReleased;

        public event EventHandler<RateLimitSlot> SlotReleased
        {
            add
            {
                slotReleased += value;
            }
            remove
            {
                slotReleased -= value;
            }
        }


        public RequestDispatcher(OAuthClient settings, TradierAccountType accountType, ValbeZaSettings valbeZaSettings)
        {
            this.settings = settings;
            this.session = new TradierConnection.TradierSession(settings, accountType, valbeZaSettings);
            this.cancellation = new CancellationTokenSource();
        }

        /// <summary>
        /// Each call starts its own Dispatch loop without awaiting it, so several loops can run at
        /// once. They coordinate only through the queue lock and TryLimit's dequeue.
        /// </summary>
        public void Enqueue(IApiRequest request)
        {
            lock (taskQueue)
            {
                taskQueue.Enqueue(request);
            }

            Dispatch();
        }

        /// <summary>
        /// Runs until the queue is empty or shutdown is requested. The result of each send is
        /// discarded, so failures surface only as trace output.
        /// </summary>
        private async void Dispatch()
        {
            while (HasPendingRequests())
            {
                IApiRequest request;
                WaitHandle handle;
                bool allowed;

                lock (taskQueue)
                {
                    // Another loop may have drained the queue between HasPendingRequests and this
                    // lock. Checking again here prevents Peek from throwing on an empty queue.
                    if (taskQueue.Count == 0) return;

                    request = taskQueue.Peek();
                    // TryLimit runs inside the queue lock so that the peek, the decision and any
                    // Dequeue all act on the same head request.
                    allowed = TryLimit(request, out handle);
                }

                if (!allowed)
                {
                    // With no handle there is nothing to wait on, so this loop ends and the
                    // request stays queued until a later Enqueue starts a new loop.
                    if (handle == null) break;

                    // Capping the wait at one second means the head is re-checked at least once a
                    // second even if the handle is never set. WaitOne blocks this thread rather
                    // than awaiting.
                    handle.WaitOne(TimeSpan.FromSeconds(1));
                    continue;
                }

                try
                {
                    await SendHttpAsync(request);
                }
                catch (Exception ex)
                {
                    // A failed send is only logged, and the loop moves on to the next request.
                    Trace.WriteLine("Tradier: Request failed: " + ex);
                    Debug.WriteLine("Tradier: Request failed: " + ex);
                }
            }
        }

        public async Task<TResponse> SendAsync<TResponse>(IApiRequest<TResponse> apiRequest, CancellationToken cancellationToken) where TResponse : ApiResponse, new()
        {
            // The linked token fires on the caller's cancellation, on the 60-second timeout or on
            // Shutdown, whichever comes first.
            var token = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, CreateTimeoutToken()).Token;

            HttpClient httpClient = HttpHelper.CreateHttpClient(token);

            HttpResponseMessage responseMessage = await httpClient.SendAsync(CreateRequestMessage(apiRequest), token);

            Trace.WriteLine("Tradier: Request Message: " + GetHttpMethod(apiRequest.Method) + " " + GetApiEndpoint(apiRequest));
            Debug.WriteLine("Tradier: Request Message: " + GetHttpMethod(apiRequest.Method) + " " + GetApiEndpoint(apiRequest));

            // Non-GET calls pause one second after the response arrives and before its body is
            // read. Cancellation during that pause throws TaskCanceledException.
            if (apiRequest.Method != HttpMethod.Get)
            {
                await Task.Delay(1000, token);
            }

            var response = await responseMessage.Content.ReadAsStringAsync();

            Trace.WriteLine("Tradier: Response: " + response);
            Debug.WriteLine("Tradier: Response: " + response);

            // Rate-limit headers are applied before parsing, so slot state reflects this response
            // even if GetResponse throws.
            HandleApiResponse(apiRequest, responseMessage);

            return apiRequest.GetResponse(new RawResponse(responseMessage.StatusCode, response, apiRequest));
        }

        public async Task SendWithCallbackAsync<TResponse>(IApiRequest<TResponse> apiRequest, CancellationToken cancellationToken, Action<TResponse> callback) where TResponse : ApiResponse, new()
        {
            var token = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, CreateTimeoutToken()).Token;

            // This path uses HttpWebRequest and never calls HandleApiResponse, so its rate-limit
            // headers leave the slots unchanged.
            var request = (HttpWebRequest)WebRequest.Create(GetApiEndpoint(apiRequest));
            request.Method = GetHttpMethod(apiRequest.Method);
            request.Accept = "application/json";
            request.Headers[HttpRequestHeader.Authorization] = "Bearer " + this.settings.Token;

            // Cancellation or timeout aborts the request, which makes a pending stream or response
            // call throw WebException.
            using (token.Register(() => request.Abort()))
            {
                // POST and DELETE requests with parameters send them as a form body, and the same
                // parameters are also passed to UrlBuilder for the URL.
                if ((apiRequest.Method == HttpMethod.Post || apiRequest.Method == HttpMethod.Delete) && apiRequest.QueryParameters != null)
                {
                    request.ContentType = "application/x-www-form-urlencoded";

                    using (var stream = request.GetRequestStream())
                    using (var content = new FormUrlEncodedContent(apiRequest.QueryParameters))
                    {
                        await content.CopyToAsync(stream);
                    }
                }

                using (var response = await request.GetResponseAsync())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    var body = await reader.ReadToEndAsync();

                    // The status can be fixed to OK because GetResponseAsync throws WebException
                    // for error statuses, so only successful bodies reach the callback.
                    callback(apiRequest.GetResponse(new RawResponse(HttpStatusCode.OK, body, apiRequest)));
                }
            }
        }

        private WebClient CreateWebClient()
        {
            var client = new WebClient();

            client.Headers[HttpRequestHeader.Authorization] = "Bearer " + this.settings.Token;
            client.Headers[HttpRequestHeader.Accept] = "application/json";

            return client;
        }

        private async Task<String> GetResponseString(Task<String> task, CancellationToken cancellationToken)
        {
            // Polls by yielding instead of awaiting the task. If the token is cancelled first,
            // task.Result then blocks until the task ends, and a faulted task rethrows as
            // AggregateException.
            while (!task.IsCompleted && !task.IsCanceled && !task.IsFaulted && !cancellationToken.IsCancellationRequested)
            {
                await Task.Yield();
            }

            return task.Result;
        }

        public async Task<IApiResponse> SendHttpAsync(IApiRequest apiRequest)
        {
            // Only the 60-second timeout and Shutdown can cancel this send.
            HttpClient httpClient = HttpHelper.CreateHttpClient(CreateTimeoutToken());

            HttpResponseMessage responseMessage;
            var response = default(JObject);

            responseMessage = await httpClient.SendAsync(CreateRequestMessage(apiRequest));

            Trace.WriteLine("Tradier: Request Message: " + GetHttpMethod(apiRequest.Method) + " " + GetApiEndpoint(apiRequest));
            Debug.WriteLine("Tradier: Request Message: " + GetHttpMethod(apiRequest.Method) + " " + GetApiEndpoint(apiRequest));

            // JObject.Parse throws unless the body is a JSON object, for example on an empty body
            // or a top-level array. When called from Dispatch, that ends as a logged failure.
            response = JObject.Parse(await responseMessage.Content.ReadAsStringAsync());

            // These log lines read and parse the body a second time, blocking on Result.
            Trace.WriteLine("Tradier: Response String: " + JsonConvert.SerializeObject(new { Key = "Tradier: Response String: ", Value = JObject.Parse(responseMessage.Content.ReadAsStringAsync().Result)}));
            Debug.WriteLine("Tradier: Response String: " + JsonConvert.SerializeObject(new { Key = "Tradier: Response String: ", Value = JObject.Parse(responseMessage.Content.ReadAsStringAsync().Result)}));

            HandleApiResponse(apiRequest, responseMessage);

            // The parser receives the JObject re-serialized by ToString, so its text formatting
            // can differ from the raw body.
            return apiRequest.ParseResponse(new RawResponse(responseMessage.StatusCode, response.ToString(), apiRequest));
        }

        public TResponse Process<TResponse>(IApiRequest<TResponse> apiRequest) where TResponse : ApiResponse, new()
        {
            // Task.Run starts the async call on the thread pool before this thread blocks on
            // Result. Errors arrive wrapped in AggregateException.
            return Task.Run(() => SendAsync(apiRequest, CreateTimeoutToken())).Result;
        }

        private CancellationToken CreateTimeoutToken()
        {
            // Each call makes a new source linked to the shared one, so it cancels on Shutdown and
            // otherwise cancels itself after 60 seconds.
            var source = CancellationTokenSource.CreateLinkedTokenSource(this.cancellation.Token);

            source.CancelAfter(TimeSpan.FromSeconds(60));

            return source.Token;
        }

        /// <summary>
        /// Returns true only after the head request has been dequeued. False leaves the request at
        /// the head, with handle set to the event to wait on. Dispatch calls this while holding
        /// lock(taskQueue).
        /// </summary>
        private bool TryLimit(IApiRequest request, out WaitHandle handle)
        {
            var limitType = GetLimitType(request);
            handle = default(WaitHandle);

            // Public requests are held while a Quote slot's window is still open, and wait on
            // that slot's handle.
            if (request.IsPublic && rateLimits.Any())
            {
                RateLimitSlot rl;

                lock (this.rateLimits)
                {
                    // The request's own LimitType plays no part here: any open Quote window holds
                    // every public request.
                    if ((rl = this.rateLimits.FirstOrDefault(l => l.LimitType == LimitType.Quote && l.WindowStart > DateTime.Now)) != null)
                    {
                        handle = rl.WaitHandle;
                        return false;
                    }
                }
            }

            lock (this.rateLimits)
            {
                // Sandbox accounts get two extra rules, both checked against a snapshot of the
                // whole queue.
                if (this.session.AccountType == TradierAccountType.Sandbox)
                {
                    var commands = taskQueue.ToArray();

                    // The first queued request is the one Dispatch peeked at. While no Quote slot
                    // exists, a Quote-type head skips all limiting.
                    if((this.rateLimits.FirstOrDefault(l => l.LimitType == LimitType.Quote) == null) && GetLimitType(commands.FirstOrDefault()) == LimitType.Quote)
                    {
                        taskQueue.Dequeue();
                        return true;
                    }

                    // Order batching starts only with two or more Order requests queued. A single
                    // Order request falls through to the general rule below.
                    if (commands.Count(l => GetLimitType(l) == LimitType.Order) > 1)
                    {
                        var limitedCommands = commands.Where(l => GetLimitType(l) == LimitType.Order).ToArray();
                        var orderLimit = this.CreateLimit(LimitType.Order);
                        var orderCapacity = orderLimit == null ? 200 : orderLimit.Remaining;
                        // Example: with no Order slot and four queued orders, 200 / 4 gives a
                        // count of 50.
                        var count = orderCapacity / limitedCommands.Count(l => GetLimitType(l) == LimitType.Order);

                        // When the Order window has passed, the slot is refilled to 100 + count
                        // remaining. The head request, whatever its type, is then dequeued and
                        // allowed.
                        if (orderLimit != null && orderLimit.WindowStart <= DateTime.Now)
                        {
                            orderLimit.Used = 0;
                            orderLimit.Remaining = 100 + count;
                            // An int shift count is masked to its low five bits, so a count of 50
                            // shifts by 18 and adds 262,144 ms before MaximumDelay / count.
                            orderLimit.WindowStart = DateTime.Now.AddMilliseconds((1 << count) + (settings.MaximumDelay / count));

                            taskQueue.Dequeue();

                            return true;
                        }

                        if (orderLimit == null)
                        {
                            // The new slot starts with Used 0, Remaining orderCapacity and
                            // Capacity count. Its zero epoch is replaced on the next line.
                            orderLimit = new RateLimitSlot(LimitType.Order, 0, orderCapacity, count, 0);
                            orderLimit.WindowStart = DateTime.Now.AddMilliseconds((1 << count) + (settings.MaximumDelay / count));
                            this.rateLimits.Add(orderLimit);
                        }

                        // Nothing here schedules a Set on this handle, so Dispatch resumes through
                        // its one-second WaitOne timeout and retries until the window passes.
                        handle = orderLimit.WaitHandle;

                        return false;
                    }
                }

                // Only an existing slot is looked up. With no slot for this type, the request is
                // dequeued below without throttling.
                var limit = CreateLimit(limitType);
                var response = -1;

                // Throttling applies only when the slot's Used count is 1 or less.
                if (limit != null && (response = limit.Used) <= 1)
                {
                    // IsExpired marks a delay that is already scheduled, so later requests wait on
                    // the same handle instead of scheduling another.
                    if (limit.IsExpired)
                    {
                        handle = limit.WaitHandle;
                        return false;
                    }

                    // Monitor locks are re-entrant, so taking rateLimits again on the thread that
                    // already holds it does not block.
                    lock(this.rateLimits)
                    {
                        var timeout = this.settings.ConnectionTimeout.TotalSeconds - (limit.WindowStart - DateTime.Now).TotalSeconds;
                        var delaysec = this.settings.MaximumDelay / 1000 / 60;
                        // Example: a ConnectionTimeout of 30 s with WindowStart 10 s ahead gives a
                        // timeout of 20, and a MaximumDelay of 60000 gives a delaysec of 1. With
                        // Remaining at 100, the delay is (1 << 20) + (100 - 20) = 1,048,656 ms.
                        var delay = ((1 << (int)(timeout * delaysec))) + (limit.Remaining - (timeout * delaysec));

                        limit.IsExpired = true;
                        limit.WindowStart = DateTime.Now.AddMilliseconds(delay);

                        Trace.WriteLine("Tradier: (Limit): " + JsonConvert.SerializeObject(limit));
                        Debug.WriteLine("Tradier: (Limit): " + JsonConvert.SerializeObject(limit));

                        // Math.Max is needed because Task.Delay rejects negative spans. The
                        // continuation clears the flag and sets the handle, which wakes a single
                        // waiting loop because the event auto-resets.
                        Task.Delay(TimeSpan.FromMilliseconds(Math.Max(0, delay))).ContinueWith(t =>
                        {
                            limit.IsExpired = false;
                            limit.WaitHandle.Set();
                        });

                        handle = limit.WaitHandle;

                        return false;
                    }
                }

                // Reached when there is no slot for this type or Used is above 1. The head leaves
                // the queue and Dispatch sends it.
                taskQueue.Dequeue();
            }

            return true;
        }

        private RateLimitSlot CreateLimit(LimitType limitType)
        {
            // Returns the existing slot of that type, or null, and never adds one.
            return this.rateLimits.FirstOrDefault(l => l.LimitType == limitType);
        }

        private HttpRequestMessage CreateRequestMessage(IApiRequest request)
        {
            var url = this.GetApiEndpoint(request);
            var requestMessage = new HttpRequestMessage(new HttpMethod(GetHttpMethod(request.Method)), url);

            // TryAddWithoutValidation skips header format checks, so the token is sent exactly as
            // stored.
            requestMessage.Headers.TryAddWithoutValidation("Authorization",
                "Bearer " + this.settings.Token);

            Debug.WriteLine("Tradier: Creating request message: " + JsonConvert.SerializeObject(new { Key = "Tradier: CreateRequestMessage Url: ", Value = url }));
            Trace.WriteLine("Tradier: Creating request message: " + JsonConvert.SerializeObject(new { Key = "Tradier: CreateRequestMessage Url: ", Value = url }));

            if ((request.Method == HttpMethod.Post || request.Method == HttpMethod.Delete) && request.QueryParameters != null)
            {
                requestMessage.Content = new FormUrlEncodedContent(request.QueryParameters);
            }

            Debug.WriteLine("Tradier: Creating request message: " + JsonConvert.SerializeObject(new { Key = "Tradier: CreateRequestMessage Url: ", Value = url }));
            Trace.WriteLine("Tradier: Creating request message: " + JsonConvert.SerializeObject(new { Key = "Tradier: CreateRequestMessage Url: ", Value = url }));

            return requestMessage;
        }

        private string GetApiEndpoint(IApiRequest apiRequest)
        {
            // The base address is picked by the session's account type, so each account type can
            // map to its own endpoint.
            return UrlBuilder.BuildUrl(settings.ApiEndpoint[this.session.AccountType], apiRequest.Route, apiRequest.QueryParameters);
        }

        private string GetHttpMethod(HttpMethod kind)
        {
            return kind.Method;
        }

        private void HandleApiResponse(IApiRequest request, HttpResponseMessage responseMessage)
        {
            // Only POST and DELETE responses update slots. GET responses leave every limit
            // unchanged.
            if (request.Method == HttpMethod.Delete || request.Method == HttpMethod.Post)
            {
                if (responseMessage.Headers.ToList().Any(l => l.Key == "X-Ratelimit-Available"))
                {
                    var readRate = responseMessage.Headers.GetValues("X-Ratelimit-Available").GetRateLimit(LimitType.Quote);
                    var writeRate = ((LimitType) (1 << (int)LimitType.Quote)) | LimitType.Order;

                    var resourceRate = responseMessage.Headers.GetValues("X-Ratelimit-Available").GetRateLimit(writeRate);
                    var resourceInfo = responseMessage.Headers.GetValues("X-Ratelimit-Allowed").GetRateLimit();

                    // Slots are rebuilt only when the parsed Available value equals 85. Any other
                    // value leaves them as they are.
                    if (readRate.Available == 85)
                    {
                        var writeLimit = LimitType.Positions | LimitType.Account;
                        // Picks the slots that share any flag with Positions | Account. ToArray
                        // takes a snapshot, so the set can be changed inside the loop.
                        var rls = rateLimits.Where(l => (l.LimitType & writeLimit) > 0).ToArray();

                        foreach (var rl in rls)
                        {
                            rateLimits.Remove(rl);

                            // Used comes from the allowed header's Available value, Remaining from
                            // its Allotted value and Capacity from resourceRate.Available. If a
                            // slot of that type is already in the set, this Add does nothing.
                            rateLimits.Add(new RateLimitSlot(resourceRate.LimitType, resourceInfo.Available, resourceInfo.Allotted, resourceRate.Available, resourceRate.Expiry));
                        }
                    }
                }
            }
        }

        private static LimitType GetLimitType(IApiRequest request)
        {
            // Defaults to Account, which also covers a null request. Later matches overwrite
            // earlier ones, so a request implementing several interfaces resolves as History over
            // Positions over Order over Quote.
            var limitType = LimitType.Account;

            if (request as IMarketApiQuoteRequest != null || request as IMarketApiClockRequest != null || request as IMarketApiCalendarRequest != null || request as IMarketApiSesssionRequest != null)
            {
                limitType = LimitType.Quote;
            }

            if (request as IAccountRequestOrderRequest != null)
            {
                limitType = LimitType.Order;
            }

            if (request as IAccountRequestPositionsRequest != null)
            {
                limitType = LimitType.Positions;
            }

            if (request as IAccountRequestHistoryRequest != null)
            {
                limitType = LimitType.History;
            }

            return limitType;
        }

        public void Shutdown()
        {
            // Dispatch loops stop at their next HasPendingRequests check, and tokens from
            // CreateTimeoutToken cancel. Queued requests stay in the queue.
            this.cancellation.Cancel();
        }

        private bool HasPendingRequests()
        {
            lock (taskQueue)
            {
                // Returns false after Shutdown even while requests are still queued.
                return taskQueue.Count > 0 && !this.cancellation.IsCancellationRequested;
            }
        }
    }
}
