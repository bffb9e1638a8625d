/*
 * Queues history, tick and ask/bid history requests, then sends each one to the MT5 client as
 * paged or ranged copy calls. It also keeps expert and market-book subscriptions in step with the
 * subscribed instruments on a timer, and turns client events into datafeed events. Public Async*
 * methods only add a request to _requestDispatcher, and OnProcessHistoricalRequest later picks the
 * handler by request type. Each outgoing call gets a fresh GUID that _historicalRequests maps back
 * to the caller's int id, and StopAsyncGet drops those entries by id. _subscribedSymbols and
 * _symbolsToUnsubscribe hold the subscription state between timer passes, and every access to them
 * is locked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Helper;
using ValbeZa.Helper.Datafeed;
using ValbeZa.Helper.Handlers;
using ValbeZa.Helper.MT5;
using ValbeZa.MetnorneTix5.Extensions;
using ValbeZa.MetnorneTix5.Helpers;
using ValbeZa.MetnorneTix5.Properties;
using ValbeZa.Plugins;
using MessageBox = System.Windows.Forms.MessageBox;
using MtApi5;
using MtApi5.Requests;

namespace ValbeZa.MetnorneTix5
{
    public sealed partial class MetnorneTix5DataFeed : IDatafeedLevel1, IDatafeedLevel2, IDatafeedTimeSales, IDatafeedHistory, IDatafeedTicks, 
                                                IDatafeedAskBidHistory, IDatafeedOrders, IDatafeedPositions
    {
        #region IDatafeedHistory

        /// <summary>
        /// Does no work itself; the request waits in the dispatcher until
        /// OnProcessHistoricalRequest handles it.
        /// </summary>
        public void AsyncGetHistory(int requestId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback)
        {
            var req = new HistoryDataRequest(request)
            {
                Id = requestId,
                Callback = callback
            };
            _requestDispatcher.Add(req);
        }

        private void OnProcessHistoricalRequest(object sender, RequestEventArgs e)
        {
            // Each case starts its ProcessRequest without awaiting it, so this handler returns
            // before the MT5 call is made. Request types other than these three throw.
            switch (e.Request)
            {
                case AskBidHistoryRequest request:
                    ProcessRequest(request).ConfigureAwait(false);
                    break;
                case TickDataRequest request:
                    ProcessRequest(request).ConfigureAwait(false);
                    break;
                case HistoryDataRequest request:
                    ProcessRequest(request).ConfigureAwait(false);
                    break;
                default:
                    throw new ArgumentException(Resources.Str_Unknown_Request_Type);
            }
        }

        private async Task ProcessRequest(AskBidHistoryRequest request)
        {
            int reqId = request.Id;

            // Cancellation is checked here and again after symbol resolution and the connection
            // check, so a request stopped in between sends nothing.
            if (request.IsCancelled)
                return;

            string symbolName = _instrumentResolver.GetSymbol(request.Instrument);
            // An unresolved symbol or a lost connection still calls back with empty data, so the
            // caller always gets an answer instead of waiting.
            if (string.IsNullOrWhiteSpace(symbolName))
            {
                request.Callback(this, reqId, request, new AskBidHistoryData(request.Instrument));
                return;
            }

            if (ConnectionStatus != DatafeedConnectionStatus.Connected)
            {
                request.Callback(this, reqId, request, new AskBidHistoryData(request.Instrument));
                return;
            }

            if (request.IsCancelled)
                return;

            try
            {
                if (_mtApiClient?.IsClientConnected != true)
                {
                    request.Callback(this, reqId, request, new AskBidHistoryData(request.Instrument));
                    return;
                }

                // Each outgoing call gets its own GUID key, mapped to the caller's id.
                // StopAsyncGet can then find and drop every key owned by that id.
                string requestId = Guid.NewGuid().ToString();
                lock (_historicalRequests)
                {
                    _historicalRequests[requestId] = reqId;
                }

                // Both ends are scaled by 1000 after conversion. For example, a converted value of
                // 1,700,000,000 becomes 1,700,000,000,000.
                ulong fromTime = (ulong)Mt5TimeConverter.ConvertToMtTime(request.FromDate) * 1000;
                ulong toTime = (ulong)Mt5TimeConverter.ConvertToMtTime(request.ToDate) * 1000;
                _marketDataLog.Trace($"CopyTicks: {fromTime}-{request.ToDate}.");
                await Execute(() =>
                {
                    _mtApiClient?.CopyTicksRangeAsync(requestId, symbolName,
                        CopyTicksFlag.All, fromTime, toTime);
                }, _connectionTokenSource.Token).ConfigureAwait(false);
            }
            catch  {
                // report an empty result so the caller's task completes
                request.Callback(this, reqId, request, new AskBidHistoryData(request.Instrument));
            }
        }

        /// <summary>
        /// Works the same way as the ask/bid handler, but its callback has no request argument and
        /// carries DatafeedTicksData.
        /// </summary>
        private async Task ProcessRequest(TickDataRequest request)
        {
            int reqId = request.Id;

            if (request.IsCancelled)
                return;

            string symbolName = _instrumentResolver.GetSymbol(request.Instrument);
            if (string.IsNullOrWhiteSpace(symbolName))
            {
                request.Callback(this, reqId, new DatafeedTicksData(request.Instrument));
                return;
            }

            if (ConnectionStatus != DatafeedConnectionStatus.Connected)
            {
                request.Callback(this, reqId, new DatafeedTicksData(request.Instrument));
                return;
            }

            if (request.IsCancelled)
                return;

            try
            {
                if (_mtApiClient?.IsClientConnected != true)
                {
                    request.Callback(this, reqId, new DatafeedTicksData(request.Instrument));
                    return;
                }

                string requestId = Guid.NewGuid().ToString();
                lock (_historicalRequests)
                {
                    _historicalRequests[requestId] = reqId;
                }

                ulong fromTime = (ulong)Mt5TimeConverter.ConvertToMtTime(request.FromDate) * 1000;
                ulong toTime = (ulong)Mt5TimeConverter.ConvertToMtTime(request.ToDate) * 1000;
                _marketDataLog.Trace($"CopyTicks: {fromTime}-{request.ToDate}.");
                await Execute(() =>
                {
                    _mtApiClient?.CopyTicksRangeAsync(requestId, symbolName,
                        CopyTicksFlag.All, fromTime, toTime);
                }, _connectionTokenSource.Token).ConfigureAwait(false);
            }
            catch  {
                // report an empty result so the caller's request completes
                request.Callback(this, reqId, new DatafeedTicksData(request.Instrument));
            }
        }

        private async Task ProcessRequest(HistoryDataRequest request)
        {
            // The caller's int id is named requestId here, and the GUID key for each page is named
            // reqId, the reverse of the two handlers above.
            int requestId = request.Id;
            DatafeedHistoryRequest dfRequest = request.DatafeedRequest;

            if (request.IsCancelled)
                return;

            ENUM_TIMEFRAMES timeframe = dfRequest.TimeFrame.ToMTTimeFrame();

            string symbolName = _instrumentResolver.GetSymbol(dfRequest.Instrument);
            if (string.IsNullOrWhiteSpace(symbolName))
            {
                SendFailHistory(request, requestId, dfRequest);
                return;
            }

            // Bars are asked for in pages of at most 10,000. For BarsCount 25,000 the calls are
            // (start 0, count 10,000), (10,000, 10,000), then (20,000, 5,000), after which
            // reqCount reaches 25,000 and the loop ends.
            int incCount = 10000;
            int reqCount = 0;
            do
            {
                // The connection and cancellation are checked again before every page, because
                // each awaited page can take time.
                if (ConnectionStatus != DatafeedConnectionStatus.Connected)
                {
                    SendFailHistory(request, requestId, dfRequest);
                    return;
                }
                
                if (request.IsCancelled)
                    return;

                int rem = dfRequest.BarsCount - reqCount;
                if (rem < incCount)
                {
                    incCount = rem;

                }
                // If BarsCount is 0, rem is 0 on the first pass, so the loop exits without a call
                // or a callback.
                if (rem == 0)
                    break;

                try
                {
                    if (_mtApiClient?.IsClientConnected != true)
                    {
                        SendFailHistory(request, requestId, dfRequest);
                        // Only this case, and the two earlier checks, report the failure. An
                        // exception in a page is swallowed, and the loop goes on to the next page.
                        break;
                    }

                    string reqId = Guid.NewGuid().ToString();
                    lock (_historicalRequests)
                    {
                        _historicalRequests[reqId] = requestId;
                    }
                    _marketDataLog.Trace($"CopyRates: {dfRequest}. {reqCount}/{dfRequest.BarsCount}.");
                    // These locals fix this page's start and count for the lambda, because
                    // reqCount and incCount change after the call.
                    int startPos = reqCount;
                    int count = incCount;
                    await Execute(() =>
                    {
                        _mtApiClient?.CopyRatesAsync(reqId, symbolName, timeframe, startPos, count);
                    }, _connectionTokenSource.Token).ConfigureAwait(false);
                }
                catch
                {
                    //ignore
                }

                reqCount += incCount;

            } while (reqCount < dfRequest.BarsCount);
        }

        /// <summary>
        /// Hands back whatever request.Bars holds at this point as the result. Before that it sets
        /// the builder's open-price strategy, if the store has a builder.
        /// </summary>
        private void SendFailHistory(HistoryDataRequest request, int requestId, DatafeedHistoryRequest dfRequest)
        {
            IBarStore bars = request.Bars;
            if (bars.BarBuilder != null)
            {
                bars.BarBuilder.OpenPriceStrategy = OpenPriceStrategy;
            }
            request.Callback(this, requestId, dfRequest, bars);
        }

        public void StopAsyncGet(int requestId)
        {
            _requestDispatcher.Remove(requestId);
            string[] requiredKeys;
            lock (_historicalRequests)
            {
                // The matching keys are copied to an array first, because a dictionary can't be
                // changed while it is being enumerated.
                requiredKeys = _historicalRequests.Where(x => x.Value == requestId).Select(x => x.Key).ToArray();
            }

            foreach (string reqKey in requiredKeys)
            {
                lock (_historicalRequests)
                {
                    _historicalRequests.Remove(reqKey);
                }
            }
        }

        public DatafeedLimits GetDatafeedLimits()
        {
            // Returns a default-constructed limits object, so no limit values are set here.
            return new DatafeedLimits();
        }
        #endregion IDatafeedHistory

        #region IDatafeedTicks

        public void AsyncGetTicks(int requestId, IInstrument instrument, DateTime fromDateTime, DateTime toDateTime, DatafeedHistoryTicksCallback callback)
        {
            // The cast to Instrument throws InvalidCastException if the caller passes another
            // IInstrument type.
            var request = new TickDataRequest
            {
                Id = requestId,
                Instrument = (Instrument)instrument, 
                FromDate = fromDateTime,
                ToDate = toDateTime,
                Callback = callback
            };
            _requestDispatcher.Add(request);
        }

        public void StopAsyncGetTicks(int requestId)
        {
            StopAsyncGet(requestId);
        }

        #endregion

        #region IDatafeedAskBidHistory
        public Task<AskBidHistoryData> AsyncGetAskBidHistory(int requestId, DatafeedHistoryRequest request)
        {
            // Turns the callback-style request into a Task. The processing callback completes the
            // task with whatever data it reports, empty or not.
            var tcs = new TaskCompletionSource<AskBidHistoryData>();

            var req = new AskBidHistoryRequest(requestId, request.Instrument, request.FromDate, request.ToDate,
                                               (datafeed, reqId, askBidRequest, askBidData) => tcs.SetResult(askBidData));
            _requestDispatcher.Add(req);

            return tcs.Task;
        }

        public void StopGetAskBidHistory(int requestId)
        {
            StopAsyncGet(requestId);
        }
        #endregion IDatafeedAskBidHistory

        #region IsNeedUpdateSubscription
        /// <summary>
        /// Runs as a timer callback. It does nothing without the expert client or a live
        /// connection.
        /// </summary>
        private async void UpdateSubscriptions(ITimerService timerService, int timeout, object state)
        {
            if (_mtAlroniaClient == null)
                return;

            if (ConnectionStatus != DatafeedConnectionStatus.Connected)
                return;

            // Stops the timer while this pass runs, so passes don't overlap. The finally block
            // restarts it only if the feed is still connected.
            ControlsHelper.InvokeOnUiIfRequired(Core, () => { timerService.StopTicking(UpdateSubscriptions); });

            try
            {
                // получение текущих символов
                Dictionary<Instrument, string> instruments;
                lock (_subscriptionsHandler)
                {
                    // Snapshots each subscribed instrument with its resolved symbol under the
                    // handler lock. Instruments whose symbol is blank are left out of the symbol
                    // set below.
                    instruments = _subscriptionsHandler.SubscribedInstruments.ToDictionary(i => i, _instrumentResolver.GetSymbol);
                }

                HashSet<string> symbols = instruments.Values.Where(s => !string.IsNullOrWhiteSpace(s)).ToHashSet();

                // подсчет кому необходимо добавить или удалить Expert
                HashSet<string> symbolsToSubscribe;
                HashSet<string> symbolsToUnsubscribe;

                lock (_subscribedSymbols)
                {
                    // Works out the difference between wanted and subscribed symbols. For example,
                    // subscribed {A,B} and wanted {B,C} give subscribe {C} and unsubscribe {A}.
                    // With nothing subscribed yet, every wanted symbol is added. With nothing
                    // wanted, everything subscribed is removed.
                    if (_subscribedSymbols.Count == 0)
                    {
                        symbolsToSubscribe = symbols;
                        symbolsToUnsubscribe = new HashSet<string>(); 
                    }
                    else if (symbols.Count == 0)
                    {
                        symbolsToSubscribe = new HashSet<string>();
                        symbolsToUnsubscribe = _subscribedSymbols.ToHashSet();
                    }
                    else
                    {
                        symbolsToSubscribe = symbols.Except(_subscribedSymbols).ToHashSet();
                        symbolsToUnsubscribe = _subscribedSymbols.Except(symbols).Except(symbolsToSubscribe).ToHashSet();
                    }
                }

                lock (_symbolsToUnsubscribe)
                {
                    // Pending removals that are now wanted again are dropped from the pending set,
                    // and the rest are added to this pass's removals.
                    _symbolsToUnsubscribe.ExceptWith(symbolsToSubscribe);
                    symbolsToUnsubscribe.UnionWith(_symbolsToUnsubscribe);
                }

                // The return still runs the finally block, so the timer restarts even when there
                // is nothing to change.
                if (symbolsToSubscribe.Count == 0 && symbolsToUnsubscribe.Count == 0)
                    return;

                if (symbolsToSubscribe.Count > 0)
                    foreach (var chunk in symbolsToSubscribe.ToList().Chunk(50))
                    {
                        string symbolsStr = string.Join(",", chunk);
                        _apiLog.Trace("Adding experts for: {0}", symbolsStr);
                        await Execute(() =>
                        {
                            _mtAlroniaClient.AddExpertsAsync(symbolsStr);
                        }, _connectionTokenSource.Token).ConfigureAwait(false);

                        // A batch counts as subscribed only after its add call returns. If the
                        // call throws, the catch ends the pass and later batches aren't sent.
                        lock (_subscribedSymbols)
                        {
                            _subscribedSymbols.UnionWith(chunk);
                        }
                    }

                if (symbolsToUnsubscribe.Count > 0)
                {
                    foreach (var chunk in symbolsToUnsubscribe.ToList().Chunk(50))
                    {
                        // For removals, the batch leaves _subscribedSymbols before the remove call
                        // is made.
                        lock (_subscribedSymbols)
                        {
                            _subscribedSymbols.ExceptWith(chunk);
                        }
                        string symbolsStr = string.Join(",", chunk);
                        _apiLog.Trace("Removing experts for: {0}", symbolsStr);
                        await Execute(() =>
                        {
                            _mtAlroniaClient.RemoveExpertsAsync(symbolsStr);
                        }, _connectionTokenSource.Token).ConfigureAwait(false);
                    }

                    lock (_symbolsToUnsubscribe)
                    {
                        // Clears only the symbols this pass removed, so entries added to the
                        // pending set meanwhile stay for the next pass.
                        _symbolsToUnsubscribe.ExceptWith(symbolsToUnsubscribe);
                    }
                }

                foreach (KeyValuePair<Instrument, string> kv in instruments)
                {
                    string symbol = kv.Value;
                    if (string.IsNullOrWhiteSpace(symbol))
                        continue;

                    Instrument instrument = kv.Key;
                    // A market book is added only for newly subscribed symbols whose instrument
                    // has a Level2 subscription.
                    if (symbolsToSubscribe.Contains(symbol))
                    {
                        SubscribeType subscribeType;
                        lock(_subscriptionsHandler) subscribeType = _subscriptionsHandler.GetSubscriptions(instrument);

                        if (subscribeType.HasFlag(SubscribeType.Level2))
                        {
                            _apiLog.Trace("Add MarketBook for: {0}", symbol);
                            await Execute(() =>
                            {
                                _mtApiClient.MarketBookAddAsync(symbol);
                            }, _connectionTokenSource.Token).ConfigureAwait(false);
                        }
                    }
                    else if (symbolsToUnsubscribe.Contains(symbol))
                    {
                        _apiLog.Trace("Remove MarketBook for: {0}", symbol);
                        await Execute(() =>
                        {
                            _mtApiClient.MarketBookReleaseAsync(symbol);
                        }, _connectionTokenSource.Token).ConfigureAwait(false);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure during the pass is logged as an error, and the finally block still
                // runs.
                DatafeedManager.Core.Log.Info(InfoLogLevel.Error, Name,
                                              Resources.Str_Expert_For_Instrument_Was_Not_Added,
                                              "instrument", e.Message);
            }
            finally
            {
                if (ConnectionStatus == DatafeedConnectionStatus.Connected)
                    ControlsHelper.InvokeOnUiIfRequired(Core, () => { timerService.StartTicking(1000, UpdateSubscriptions); });

                // Refreshes the connection status after every pass, including passes that return
                // early or fail.
                await UpdateConnectionStatus().ConfigureAwait(false);
            }
        }
        #endregion IsNeedUpdateSubscription
        #region MtApiClient Handlers
        private void OnMtApiClientOnBookEvent(object sender, Mt5BookEventArgs e)
        {
            // Events are skipped for unknown or invalid instruments, for instruments without a
            // Level2 subscription, when the expert connection check fails, and when there is no
            // book data.
            Instrument instrument = _instrumentResolver.GetInstrument(e.Symbol);
            if (instrument?.IsValid != true)
                return;

            SubscribeType subscriptions;
            lock (_subscriptionsHandler)
            {
                subscriptions = _subscriptionsHandler.GetSubscriptions(instrument);
            }

            if (!subscriptions.HasFlag(SubscribeType.Level2))
                return;

            if (!CheckExpertClientConnection())
                return;

            MqlBookInfo[] items = e.Data;
            if (items == null)
                return;

            _marketDataLog.TraceWithDumper("BookEvent: {0}", items);

            // Bid
            MqlBookInfo[] bidItems = items.Where(b => b.type.GetLevel2UpdateType() == Level2UpdateType.Bid)
                                          .ToArray();

            // Bids and asks are numbered from 0 on each side, and the position becomes the
            // market-maker label. For example, three bids and two asks give bid labels MM 0 to MM
            // 2 and ask labels MM 0 to MM 1. Book entries that map to neither side are dropped.
            for (int i = 0; i < bidItems.Length; i++)
            {
                MqlBookInfo item = bidItems[i];
                var level2Info = new DatafeedLevel2Update
                {
                    MarketMaker = $"MM {i}",
                    Instrument = instrument,
                    Price = item.price,
                    Size = GetQuantityFromMT5Volume(instrument, item.volume),
                    Timestamp = DateTime.Now,
                    UpdateType = item.type.GetLevel2UpdateType()
                };

                NewLevel2Update?.Invoke(this, new DatafeedLevel2UpdateEventArgs(level2Info));
            }

            // Ask
            MqlBookInfo[] askItems = items.Where(b => b.type.GetLevel2UpdateType() == Level2UpdateType.Ask)
                                          .ToArray();
            for (int i = 0; i < askItems.Length; i++)
            {
                MqlBookInfo item = askItems[i];
                var level2Info = new DatafeedLevel2Update
                {
                    MarketMaker = $"MM {i}",
                    Instrument = instrument,
                    Price = item.price,
                    Size = GetQuantityFromMT5Volume(instrument, item.volume),
                    Timestamp = DateTime.Now,
                    UpdateType = item.type.GetLevel2UpdateType()
                };

                NewLevel2Update?.Invoke(this, new DatafeedLevel2UpdateEventArgs(level2Info));
            }
        }

        /// <summary>
        /// Removes the order-comment marker and trims spaces, then parses what is left as an int.
        /// For example, the marker followed by " 42" gives 42. Returns false, with the id set to 0,
        /// on a blank comment or text that isn't a number.
        /// </summary>
        private bool TryParseAlroniaOrderIdFromComment(string comment, out int alroniaOrderId)
        {
            alroniaOrderId = 0;
            if (string.IsNullOrWhiteSpace(comment))
                return false;

            return int.TryParse(comment.Replace(MT5Constants.AlroniaOrderComment, string.Empty).Trim(), out alroniaOrderId);
        }

        /// <summary>
        /// Works out how the position's reported profit/loss compares with a profit/loss computed
        /// from price and volume, and stores that ratio as the rate for the instrument's currency.
        /// </summary>
        private void CalculateCurrencyConvertRate(MqlPosition pos)
        {
            MT5CurrenciesFactorsUpdateStrategy updateStrategy = _currencyRatesStrategy;
            if (updateStrategy == null)
                return;

            Instrument instrument = _instrumentResolver.GetInstrument(pos.Symbol);
            if (instrument?.IsValid != true)
                return;

            int volume = GetQuantityFromMT5Volume(instrument, pos.Volume);
            // For example, price 1.1000, current price 1.1050 and volume 1000 with no valid
            // divider give 5. A reported ProfitLoss of 4.5 then gives a rate of 0.9.
            decimal profitLoss = ((decimal)pos.CurrentPrice - (decimal)pos.Price) * volume;
            int qd = GetQuantityDivider(instrument);
            if (MT5Converter.IsValidQuantityDivider(qd))
                profitLoss /= qd;

            // Stops when the computed profit/loss is zero, which also avoids dividing by zero in
            // the rate below.
            if (Math.Abs(profitLoss) <= decimal.Zero)
                return;

            if (instrument.InstrumentType == InstrumentType.CFD ||
                instrument.InstrumentType == InstrumentType.Stock)
            {
                // For CFD and stock instruments, the point value for this datafeed's id scales the
                // computed profit/loss before the ratio is taken.
                profitLoss *= (decimal)instrument.GetMappedRawPointValue(DatafeedManager.Id);
            }

            decimal rate = Math.Round(Math.Abs((decimal)pos.ProfitLoss / profitLoss), 18);

            // A zero rate is never stored. This happens when the reported ProfitLoss is zero.
            if (rate == decimal.Zero)
                return;

            updateStrategy.SetRate(instrument.Currency, rate);
        }

        private void OnMtApiClientQuoteUpdate(object sender, Mt5QuoteEventArgs e)
        {
            _marketDataLog.TraceWithDumper("QuoteUpdate: {0}", e.Quote);
            OnNewQuote(e.Quote);
        }

        private void OnMtApiClientQuoteRemoved(object sender, Mt5QuoteEventArgs e)
        {
            _apiLog.Trace("Expert was removed for: {0}", e.Quote.Instrument);

            bool isSubscribed;
            lock (_subscribedSymbols)
            {
                // Treats the removal as unexpected only if the symbol is still in the subscribed
                // set, the feed is connected and no reconnect has been requested.
                isSubscribed = _subscribedSymbols.Contains(e.Quote.Instrument);
            }

            if (isSubscribed && ConnectionStatus == DatafeedConnectionStatus.Connected &&
                Interlocked.CompareExchange(ref _isReconnectRequested, 1, 1) != 1)
            {
                Log.Info(InfoLogLevel.Warning, Name, Resources.Str_Expert_Unexpectedly_Removed, e.Quote.Instrument);

                lock (_subscribedSymbols)
                {
                    // Removing the symbol here lets the next UpdateSubscriptions pass see it as
                    // wanted but not subscribed, so that pass adds its expert again.
                    _subscribedSymbols.Remove(e.Quote.Instrument);
                }
            }
        }

        private void OnMtApiClientOnOrderChanged(object sender, Mt5OrderChangedEventArgs e)
        {
            MqlOrder order = e.Order;
            OnOrderChanged(order);
        }

        private void OnMtApiClientOnAccountChanged(object sender, Mt5AccountChangedEventArgs e)
        {
            _tradingLog.TraceWithDumper("OnAccountChanged {0}", e.Account);
            MqlAccount info = e.Account;
            OnAccountChanged(info);
        }

        private void OnMtApiClientOnPositionChanged(object sender, Mt5PositionChangedEventArgs e)
        {
            _tradingLog.TraceWithDumper("OnPositionChanged {0}", e.Position);
            MqlPosition position = e.Position;
            OnPositionChanged(position);
        }

        private async void OnMtApiClientConnectionStateChanged(object sender, Mt5ConnectionEventArgs e)
        {
            _apiLog.Trace("ConnectionStatus for experts changed: {0}. {1}", e.Status, e.ConnectionMessage);

            // On connect, pulls the current quotes and publishes each one. A failure here is
            // ignored, so the connect handling goes on.
            if (e.Status == Mt5ConnectionState.Connected)
            {
                try
                {
                    _marketDataLog.Trace("GetQuotes on connect.");
                    Mt5Quote[] quotes =
                        await this.Execute(() => _mtApiClient?.GetQuotes(), _connectionTokenSource.Token);
                    if (quotes != null)
                    {
                        foreach (Mt5Quote quote in quotes)
                        {
                            OnNewQuote(quote);
                        }
                    }
                }
                catch
                {
                    //ignore
                }
            }
            if (e.Status == Mt5ConnectionState.Failed)
            {
                // The error is shown only if the feed still counted itself as connected. After
                // that, the failure always leads to Disconnect.
                if (ConnectionStatus == DatafeedConnectionStatus.Connected)
                {
                    Log.Info(InfoLogLevel.Error, Name, e.ConnectionMessage);
                }

                Disconnect(false, false, true);
            }
        }

        private void OnMtApiClientQuoteAdded(object sender, Mt5QuoteEventArgs e)
        {
            // A newly added expert's first quote is published like any other quote update.
            _apiLog.Trace("Expert added for: {0}", e.Quote.Instrument);
            _marketDataLog.TraceWithDumper("QuoteAdded: {0}", e.Quote);
            OnNewQuote(e.Quote);
        }
        #endregion MtAPi Handlers
    }
}
