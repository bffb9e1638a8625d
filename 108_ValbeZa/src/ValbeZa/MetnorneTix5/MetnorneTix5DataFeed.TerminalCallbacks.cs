/*
 * Turns callbacks from the MT5 terminal client into platform events and finishes the history
 * requests that are waiting on them. An execution report updates the cached order in
 * _activeOrders, raises OrderChanged with the fill in platform units, and then refreshes the
 * position for that symbol. Rate and tick results find their dispatcher request through the
 * string-to-id map _historicalRequests. Parts are gathered into that request, and it is delivered
 * and completed once no part is outstanding. Order send replies turn failures into rejection
 * events and carry out the second step of a replace through _pendingResubmitOrders and
 * _resubmittedOrders. PerformActionsOnConnect builds the account, converter, instrument, order and
 * position state that these callbacks read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using MtApi5;
using System.Windows.Forms;
using ValbeZa.MetnorneTix5.Properties;
using MtApi5.Requests;
using ValbeZa.Helper.Datafeed;
using System.Threading;
using System.Threading.Tasks;

namespace ValbeZa.MetnorneTix5
{
    public sealed partial class MetnorneTix5DataFeed : IDatafeedLevel1, IDatafeedLevel2, IDatafeed, IPluginResource, IDatafeedConnection, IDatafeedTimeSales, IDatafeedHistory, IDatafeedTicks, IDatafeedAskBidHistory, IDatafeedOrders, IDatafeedPositions
    {
        #region OnCall Events

        #region MT5 Event Callbacks

        /// <summary>
        /// Runs for each execution report. A ticket that is not in _activeOrders is ignored
        /// completely, so it produces no order event and no position event.
        /// </summary>
        private void OnMtApiClientOnExecution(object sender, Mt5ExecutionEventArgs e)
        {
            _tradingLog.TraceWithDumper("OnExecution {0}", e.Execution);

            // order is used after the lock is released, so the lock only guards the change to the
            // cached MqlOrder. Later code reads that object without the lock.
            MqlOrder order;
            MqlExecution execution = e.Execution;
            lock (_activeOrders)
            {
                if (!_activeOrders.TryGetValue(execution.OrderTicket, out order))
                    return;
                // Each execution is appended to Executions.
                order.Executions = order.Executions == null
                    ? new[] {execution}
                    : order.Executions.Concat(new[] {execution}).ToArray();
                // Commission, swap and filled price are overwritten with the latest execution's
                // values rather than summed, unlike the volume check below.
                order.Commission = execution.Commission;
                order.Swap = execution.Swap;
                order.FilledPrice = execution.Price;
                // Compares the summed volume of the order's executions with its initial volume. A
                // smaller total marks the order partial, and a matching total marks it filled.
                order.OrderState = HasDifference(order.Executions.Sum(x => x.Volume), order.VolumeInitial)
                    ? ENUM_ORDER_STATE.ORDER_STATE_PARTIAL
                    : ENUM_ORDER_STATE.ORDER_STATE_FILLED;
            }

            // The cached order has already been updated at this point, so a symbol that cannot be
            // resolved still leaves the new state in _activeOrders. The only result is a warning.
            var instrument = _instrumentResolver.GetInstrument(execution.Symbol);
            if (instrument == null)
            {
                _tradingLog.Trace("OnExecution. Instrument is null {0}", execution.Symbol);
                Core.Log.Info(InfoLogLevel.Warning, Name, "Cannot process execution for \"{0}\". Instrument is null.",
                    execution.Symbol);
                return;
            }
            else
            {
                var orderChangeEventArgs = new OrderChangedEventArgs();
                orderChangeEventArgs.OrderNumber = execution.OrderTicket.ToString();
                orderChangeEventArgs.OrderState = _converter.GetAlroniaOrderState(order.OrderState);

                // FilledQuantity is the volume of this single execution converted to platform
                // quantity, not the order's total fill.
                orderChangeEventArgs.FilledQuantity = GetQuantityFromMT5Volume(instrument, execution.Volume);
                orderChangeEventArgs.FilledPrice = execution.Price;

                var now = DateTime.Now;
                // The server deal time is used only when it passes the validity check. Otherwise
                // the local time at processing is used.
                if (Mt5TimeConverter.IsValidUnixTime(execution.DealTime, false))
                {
                    orderChangeEventArgs.LastChange = Mt5TimeConverter.ConvertFromMtTime(execution.DealTime);
                }
                else
                {
                    orderChangeEventArgs.LastChange = now;
                }
                orderChangeEventArgs.Swap = execution.Swap;

                // The commission is scaled by the provider's factor between the account currency
                // and the instrument currency. It is rounded to the instrument's digits, with a
                // minimum of 2 places: Digits 5 gives 5 places, and Digits 0 gives 2.
                var factor = (double)Core.CurrenciesFactorsProvider.GetFactor(MT5Converter.GetAlroniaCurrency(_account.Currency), instrument.Currency);
                var commission = Math.Round(execution.Commission * factor, Math.Max(instrument.Digits, 2));
                orderChangeEventArgs.Commission = commission;
                // The deal ticket is used as the execution id, so several partial fills of one
                // order ticket can be told apart.
                orderChangeEventArgs.ExecutionId = execution.DealTicket.ToString();
                OrderChanged?.Invoke(this, orderChangeEventArgs);
            }

            // Positions are keyed by symbol. If no position is cached for the symbol, the method
            // ends without a position event.
            MqlPosition pos;
            lock (_positions)
            {
                if (!_positions.TryGetValue(execution.Symbol, out pos))
                    return;
            }

            FirePositionChanged(pos);
        }

        /// <summary>
        /// Handles one page of a paged rate reply. Bars from every page go into the same request's
        /// Bars. The callback fires and the dispatcher entry completes only on the page whose
        /// HasMore is false.
        /// </summary>
        private void OnMtApiClientCopyRatesResultEvent(string requestId, Mt5CopyRatesResultEventArgs arg2)
        {
            if (string.IsNullOrWhiteSpace(requestId))
                return;

            int histReqId;
            lock (_historicalRequests)
            {
                if (!_historicalRequests.TryGetValue(requestId, out histReqId))
                    return;
            }

            // Requests of other types, and cancelled requests, are dropped at this point without
            // touching the _historicalRequests entry.
            var histRequest = _requestDispatcher.FindById(histReqId) as HistoryDataRequest;
            if (histRequest == null || histRequest.IsCancelled)
                return;
            // Locking on the request object keeps pages that arrive at the same time for one
            // request from interleaving their Bars.Add calls and the final callback.
            lock (histRequest)
            {
                var dfReq = histRequest.DatafeedRequest;
                // The feed's OpenPriceStrategy is copied onto the bar builder before any bar is
                // added.
                if (histRequest.Bars.BarBuilder != null)
                    histRequest.Bars.BarBuilder.OpenPriceStrategy = this.OpenPriceStrategy;
                if (arg2.Data != null && arg2.Data.Length > 0)
                {
                    // Bars with an invalid MT time are dropped, and the rest of the page is sorted
                    // by time before it is appended.
                    var data = arg2.Data.Where(r => Mt5TimeConverter.IsValidUnixTime(r.mt_time)).OrderBy(r => r.time);
                    foreach (var serverBar in data)
                    {
                        // GetVolume chooses between tick volume and real volume. A null result is
                        // stored as 0.
                        histRequest.Bars.Add(new Bar(serverBar.time,
                                serverBar.open, serverBar.high, serverBar.low, serverBar.close, GetVolume(serverBar.tick_volume, serverBar.real_volume).GetValueOrDefault()
                                )
                        );
                    }
                }

                _marketDataLog.Trace($"CopyRatesResultEvent: {dfReq}. Data received: {arg2.Data?.Length}. HasMore={arg2.HasMore}.");

                // The mapping is kept while more pages are expected, so the next page with this id
                // still finds its request.
                if (arg2.HasMore)
                    return;

                lock (_historicalRequests)
                    _historicalRequests.Remove(requestId);

                histRequest.Callback(this, histReqId, dfReq, histRequest.Bars);
                _requestDispatcher.Complete(histRequest);
            }
        }

        /// <summary>
        /// Only request ids that start with the platform's order comment prefix are handled. The
        /// part from the first underscore on is removed before the platform order id is parsed. For
        /// example, an id of prefix, number, "_", suffix is cut down to prefix and number.
        /// </summary>
        private void OnMtApiClientSendOrderResult(string requestId, OrderSendResult orderSendResult)
        {
            if (string.IsNullOrWhiteSpace(requestId))
                return;
            if (!requestId.StartsWith(MT5Constants.AlroniaOrderComment, StringComparison.InvariantCultureIgnoreCase))
                return;
            _tradingLog.TraceWithDumper("SendOrderResult {0}", orderSendResult);
            string orderComment = requestId;
            var uIdx = orderComment.IndexOf('_');
            if (uIdx >= 0)
                orderComment = orderComment.Substring(0, uIdx);
            int alroniaOrderId;
            if (!TryParseAlroniaOrderIdFromComment(orderComment, out alroniaOrderId))
                return;


            // The trading manager is queried on the UI thread when this call comes from another
            // thread.
            var order = ControlsHelper.InvokeOnUiIfRequired(Core, () => Core.TradingManager.GetOrder(alroniaOrderId));
            // A reply for an order that is no longer pending is ignored.
            if (!order.IsPending)
                return;

            // A failed send is reported according to the order's state. PendingSubmit gives a new
            // order followed by Rejected, PendingReplace is handled below, and any other state
            // gives CancelRejected.
            if (!orderSendResult.RetVal)
            {
                var (reason, ex) = _converter.GetRejectReason(
                    (ENUM_TRADE_RETCODE?)orderSendResult.TradeResult?.Retcode,
                    orderSendResult.TradeResult?.Comment,
                    orderSendResult.TradeResult?.Order);
                // NewOrder is raised first, numbered by the comment, so that the Rejected event
                // which follows refers to an order the platform already knows.
                if (order.State == OrderState.PendingSubmit)
                {
                    NewOrder?.Invoke(this, new DatafeedOrderEventArgs(new TradingOrderState(order, this)
                    {
                        OrderNumber = orderComment
                    }));

                    OrderChanged?.Invoke(this, new OrderChangedEventArgs()
                    {
                        OrderNumber = orderComment,
                        OrderState = OrderState.Rejected,
                        RejectReason = reason,
                        DatafeedMessage = ex
                    });
                    return;
                }
                if (order.State == OrderState.PendingReplace)
                {
                    OrderChanged?.Invoke(this, new OrderChangedEventArgs()
                    {
                        OrderNumber = order.OrderNumber,
                        OrderState = OrderState.Filled,
                        DatafeedMessage = ex,
                        RejectReason = reason
                    });
                    // A PendingReplace order must carry a numeric MT5 ticket as its OrderNumber,
                    // because ulong.Parse throws on anything else.
                    var k = ulong.Parse(order.OrderNumber);
                    bool removed;
                    lock (_resubmittedOrders)
                    {
                        removed = _resubmittedOrders.Remove(k);
                    }
                    // The follow-up below runs only when this ticket was in _resubmittedOrders,
                    // meaning the failed send was the resend step of a replace. The cached
                    // MqlOrder is reported again if it still exists, and Rejected is reported if
                    // it does not.
                    if (removed)
                    {
                        MqlOrder od;
                        lock (_activeOrders)
                            _activeOrders.TryGetValue(k, out od);
                        if (od != null)
                            OnOrderChanged(od);
                        else
                            OrderChanged?.Invoke(this, new OrderChangedEventArgs()
                            {
                                OrderNumber = order.OrderNumber,
                                OrderState = OrderState.Rejected,
                                DatafeedMessage = ex,
                                RejectReason = reason
                            });
                    }
                    return;
                }
                // Every remaining pending state, such as a pending cancel, is reported as
                // CancelRejected with the converted reason.
                OrderChanged?.Invoke(this, new OrderChangedEventArgs()
                {
                    OrderNumber = order.OrderNumber,
                    OrderState = OrderState.CancelRejected,
                    DatafeedMessage = ex,
                    RejectReason = reason
                });
            }
            else if (order.State == OrderState.PendingReplace)
            {
                // A successful reply during a replace continues only if the ticket was still
                // waiting in _pendingResubmitOrders. Remove returns false when the ticket is
                // absent, which stops the flow.
                var orderNr = ulong.Parse(order.OrderNumber);
                bool isPending;
                lock (_pendingResubmitOrders)
                    isPending = _pendingResubmitOrders.Remove(orderNr);
                if (!isPending)
                    return;
                bool resend;
                // A false result from Add means the ticket was already resent, so the request is
                // not sent a second time.
                lock (_resubmittedOrders)
                    resend = _resubmittedOrders.Add(orderNr);
                if (resend)
                {
                    var volume = this.GetMT5VolumeFromQuantity(order.Instrument, order.Quantity);
                    var mqlTradeRequest = _converter.ToMqlTradeRequest(order, volume);
                    // Order is set to 0 so the request rebuilt from the platform order is sent as
                    // a new order rather than as a change to the existing ticket.
                    mqlTradeRequest.Order = 0;
                    SendTradeRequestAsync(order, mqlTradeRequest);
                }
            }
        }

        /// <summary>
        /// Handles one part of a history request that is split into several request ids. Each id is
        /// removed when its part arrives, and the bars are delivered once no other id maps to the
        /// same dispatcher id. For example, with ids A and B both mapping to 7, the arrival of A
        /// finds B still mapped and waits, and the arrival of B finds none left and delivers.
        /// </summary>
        private void OnMtApiClientCopyRatesResult(string requestId, MqlRates[] rates)
        {
            if (string.IsNullOrWhiteSpace(requestId))
                return;
            int histReqId;
            lock (_historicalRequests)
            {
                if (!_historicalRequests.TryGetValue(requestId, out histReqId))
                    return;
                _historicalRequests.Remove(requestId);
            }

            var histRequest = _requestDispatcher.FindById(histReqId) as HistoryDataRequest;
            if (histRequest == null || histRequest.IsCancelled)
                return;

            var dfReq = histRequest.DatafeedRequest;
            if (histRequest.Bars.BarBuilder != null)
                histRequest.Bars.BarBuilder.OpenPriceStrategy = this.OpenPriceStrategy;
            if (rates != null && rates.Length > 0)
            {
                // The same filtering as in the paged handler applies: parts with an invalid MT
                // time are dropped, and the rest is ordered by time.
                var data = rates.Where(r => Mt5TimeConverter.IsValidUnixTime(r.mt_time)).OrderBy(r => r.time);
                foreach (var serverBar in data)
                {
                    histRequest.Bars.Add(new Bar(serverBar.time,
                            serverBar.open, serverBar.high, serverBar.low, serverBar.close, GetVolume(serverBar.tick_volume, serverBar.real_volume).GetValueOrDefault()
                            )
                    );
                }
            }

            bool stillPending;
            lock (_historicalRequests)
                stillPending = _historicalRequests.Any(x => x.Value == histReqId);

            _marketDataLog.Trace($"CopyRatesResult: {dfReq}. Data received: {rates?.Length}. HasMore={stillPending}.");
            if (stillPending)
                return;

            histRequest.Callback(this, histReqId, dfReq, histRequest.Bars);
            _requestDispatcher.Complete(histRequest);
        }

        /// <summary>
        /// Handles one part of a tick request split into several ids, using the same removal and
        /// remaining-id check as the rate handler. Ask/bid requests receive a callback for every
        /// part. Tick requests gather all parts and receive one callback.
        /// </summary>
        private void OnMtApiClientCopyTicksResult(string requestId, MqlTick[] ticks)
        {
            if (string.IsNullOrWhiteSpace(requestId))
                return;
            int histReqId;
            lock (_historicalRequests)
            {
                if (!_historicalRequests.TryGetValue(requestId, out histReqId))
                    return;
                _historicalRequests.Remove(requestId);
            }

            var histRequest = _requestDispatcher.FindById(histReqId);
            if (histRequest == null || histRequest.IsCancelled)
                return;
            // The remaining-parts check is made before this part is processed. Its id has already
            // been removed, so it is not counted as remaining.
            bool stillPending;
            lock (_historicalRequests)
                stillPending = _historicalRequests.Any(x => x.Value == histReqId);

            var aBRequest = histRequest as AskBidHistoryRequest;
            if (aBRequest != null)
            {
                var abHistory = new AskBidHistoryData(aBRequest.Instrument);
                if (ticks != null && ticks.Length > 0)
                {
                    // One tick can add up to three entries: a bid quote, an ask quote, and, when
                    // both prices are valid, one AskBid trade record. Ticks on this path are not
                    // filtered by time.
                    for (var i = 0; i < ticks.Length; i++)
                    {
                        var serverTick = ticks[i];
                        var hasBid = GlobalHelper.IsValidPrice(serverTick.bid);
                        if (hasBid)
                        {
                            var bidTick = new Level1Quote(aBRequest.Instrument);
                            bidTick.SetTimestamp(serverTick.time);
                            bidTick.SetBidPrice(serverTick.bid);
                            bidTick.SetBidSize((int)GetVolume(serverTick.volume, serverTick.volume_real).GetValueOrDefault());
                            bidTick.SetUpdate(Level1Quote.UpdateType.Bid);
                            abHistory.Quotes.Add(bidTick);
                        }
                        var hasAsk = GlobalHelper.IsValidPrice(serverTick.ask);
                        if (hasAsk)
                        {
                            var askTick = new Level1Quote(aBRequest.Instrument);
                            askTick.SetTimestamp(serverTick.time);
                            askTick.SetAskPrice(serverTick.ask);
                            askTick.SetAskSize((int)GetVolume(serverTick.volume, serverTick.volume_real).GetValueOrDefault());
                            askTick.SetUpdate(Level1Quote.UpdateType.Ask);
                            abHistory.Quotes.Add(askTick);
                        }

                        if (hasBid && hasAsk)
                        {
                            var trade = new TimeAndSalesData(
                                aBRequest.Instrument,
                                serverTick.time,
                                GetLastPriceFromTick(serverTick),
                                (int)GetVolume(serverTick.volume, serverTick.volume_real).GetValueOrDefault(),
                                serverTick.last >= serverTick.ask ? PriceKind.Ask : PriceKind.Bid);
                            // The side depends on the raw last price: Ask if last is at or above
                            // ask, Bid otherwise. For example, with bid 1.1000 and ask 1.1002, a
                            // last of 1.1002 gives Ask and a last of 1.1001 gives Bid.
                            abHistory.AskBid.Add(trade);
                        }
                    }
                }

                // stillPending is only logged on this path. The callback below runs for every
                // part.
                _marketDataLog.Trace($"CopyTicksResult: {aBRequest.FromDate}-{aBRequest.ToDate}.  Data received: {ticks?.Length}. HasMore={stillPending}.");
                aBRequest.Callback?.Invoke(this, histRequest.Id, aBRequest, abHistory);
            }
            else
            {
                if (histRequest is TickDataRequest tickRequest)
                {
                    if (ticks != null && ticks.Length > 0)
                    {
                        // Result is created on the first part that holds ticks and is reused for
                        // later parts. If every part is empty, the callback receives null.
                        if (tickRequest.Result == null)
                            tickRequest.Result = new DatafeedTicksData(tickRequest.Instrument);
                        var data = ticks.Where(r => Mt5TimeConverter.IsValidUnixTime(r.MtTime)).OrderBy(r => r.time);
                        foreach (var serverTick in data)
                        {
                            tickRequest.Result.Add(
                                new DatafeedTickData(
                                    serverTick.time,
                                    GetLastPriceFromTick(serverTick),
                                    GetVolume(serverTick.volume, serverTick.volume_real).GetValueOrDefault()
                                )
                            );
                        }
                    }

                    _marketDataLog.Trace($"CopyTicksResult: {tickRequest.FromDate}-{tickRequest.ToDate}.  Data received: {ticks?.Length}. HasMore={stillPending}.");
                    // Returning here skips Complete, so the dispatcher keeps the request open
                    // until the last part arrives.
                    if (stillPending)
                        return;

                    tickRequest.Callback(this, histReqId, tickRequest.Result);
                }
            }


            _requestDispatcher.Complete(histRequest);
        }

        /// <summary>
        /// Picks the tick's price in the order last, then bid, then ask. For example, a tick whose
        /// last fails IsValidPrice but whose bid passes returns the bid. Ask is returned without
        /// being checked.
        /// </summary>
        private static double GetLastPriceFromTick(MqlTick item)
        {
            if (!GlobalHelper.IsValidPrice(item.last))
            {
                if (!GlobalHelper.IsValidPrice(item.bid))
                    return item.ask;
                else
                    return item.bid;
            }
            else
            {
                return item.last;
            }
        }

        /// <summary>
        /// Follows the same last, bid, ask rule as the MqlTick overload, but for a streamed
        /// Mt5Quote.
        /// </summary>
        private double GetLastPriceFromTick(Mt5Quote mt5Quote)
        {
            if (!GlobalHelper.IsValidPrice(mt5Quote.Last))
            {
                if (!GlobalHelper.IsValidPrice(mt5Quote.Bid))
                    return mt5Quote.Ask;
                else
                    return mt5Quote.Bid;
            }
            else
            {
                return mt5Quote.Last;
            }
        }

        #endregion


        #endregion

        /// <summary>
        /// Runs the connect sequence: account, login check, hedging check, resolver and converter,
        /// symbols, instruments, and then orders and positions for an active broker. The platform
        /// cancellation token is linked to a local CancellationTokenSource through its Canceled
        /// event, so the awaited Execute calls can be cancelled.
        /// </summary>
        private async Task PerformActionsOnConnect(ValbeZa.Plugins.Tasks.AlroniaCancellationToken cancellationToken)
        {
            using (var tokenSource = new CancellationTokenSource())
            {
                EventHandler handler = (sender, args) => tokenSource.Cancel();
                try
                {
                    cancellationToken.Canceled += handler;

                    _apiLog.Trace("Retrieving account info...");
                    var acc = await Execute(() => _mtAlroniaClient?.GetAccount(), tokenSource.Token).ConfigureAwait(false);
                    // A missing account or a login of zero or less is treated as a terminal
                    // timeout. _restartMT5Required is set before the connection fails.
                    if (acc == null || acc.Login <= 0)
                    {
                        _apiLog.Trace("Retrieve account info failed. TimedOut. Need to restart MT5 terminal.");
                        _restartMT5Required = true;
                        throw new ConnectionFailureException(Resources.Str_Could_Not_Retrieve_AccountInfo);
                    }

                    cancellationToken.WaitOne(1);

                    // The login comparison, the hedging check and the setup of _account and the
                    // currency rates run only for an active broker connection.
                    if (AccountConnection.IsActiveBroker)
                    {
                        _apiLog.Trace("Checking login credentials...");
                        var login = _connectParams.GetAsString(MT5Constants.LoginParamKey);
                        if (!string.IsNullOrWhiteSpace(login))
                        {
                            // If the configured login differs from the terminal's account, the
                            // user is asked what to do. Cancel fails with an auth error, Yes
                            // disconnects, requests a reconnect and ends this sequence, and No
                            // carries on with the terminal's account.
                            if (login != acc.Login.ToString())
                            {
                                _apiLog.Trace(
                                    "The login credentials differs to one specified in Alronia.");
                                switch (ControlsHelper.InvokeOnUiIfRequired(DatafeedManager.Core, () => GUIHelper.ShowConfirmationDialog(DatafeedManager.Core.GuiManager.MainWindow, Resources.Str_Inconsistent_Accounts, MessageBoxButtons.YesNoCancel)))
                                {
                                    case DialogResult.Cancel:
                                        throw new ConnectionAuthFailureException(Resources
                                            .Str_Inconsistent_Account_Login);

                                    case DialogResult.Yes:
                                        _apiLog.Trace(
                                            "Reconnecting by using login credentials, specified in Alronia.");
                                        Disconnect(false, true, false);
                                        RequestReconnect();
                                        return;
                                    case DialogResult.No:
                                        _apiLog.Trace(
                                            "Ignoring inconsistent account.");
                                        break;

                                    default:
                                        break;
                                }
                            }
                        }

                        ENUM_ACCOUNT_MARGIN_MODE hedgingType = acc.MarginMode;
                        // Only the retail hedging margin mode counts as hedged. Such an account is
                        // reported and then refused, so _account is never set for it.
                        _isHedgedAccount = (hedgingType == ENUM_ACCOUNT_MARGIN_MODE.ACCOUNT_MARGIN_MODE_RETAIL_HEDGING);
                        if (_isHedgedAccount)
                        {
                            _apiLog.Trace("Account in MT5 is hedged.");
                            SendEmailToBrokerIfHedged(acc.Login.ToString(), _datafeedManager.Name, AccountConnection.MasterBroker);
                            throw new ConnectionFailureException(Resources.Str_Hedged_Account_Is_Not_Supported);
                        }
                        else
                        {
                            _account = acc;
                            _currencyRatesStrategy = new MT5CurrenciesFactorsUpdateStrategy();
                            _currencyRatesStrategy.Install(Core, MT5Converter.GetAlroniaCurrency(acc.Currency));
                        }
                    }

                    // The resolver and converter are created again on each connect. The execution
                    // and order-result callbacks read _instrumentResolver and _converter.
                    _dfManagerId = _datafeedManager.Id;
                    _instrumentResolver = new InstrumentResolver(Core, _datafeedManager.Id);
                    _converter = new MT5Converter(_instrumentResolver);

                    cancellationToken.WaitOne(1);

                    _apiLog.Trace("Retrieving symbols info...");
                    var r = await DownloadSymbolsAsync(tokenSource.Token).ConfigureAwait(false);
                    // A null symbol list is treated as a terminal timeout, in the same way as a
                    // failed account read.
                    if (r == null)
                    {
                        _apiLog.Trace("Retrieve symbols info failed. TimedOut. Need to restart MT5 terminal.");
                        _restartMT5Required = true;
                        throw new ConnectionFailureException(
                            "Could not retrieve symbols information. A restart of MetnorneTix is required.");
                    }
                    _apiLog.Trace($"Retrieved {r.Length} symbols info.");

                    _apiLog.Trace("Importing instruments from MT5...");
                    await ImportInstrumentsAsync(r, acc, tokenSource.Token);

                    cancellationToken.WaitOne(1);

                    if (AccountConnection.IsActiveBroker)
                    {
                        _apiLog.Trace("Downloading open orders...");
                        var orders = await Execute(() => _mtAlroniaClient?.GetActiveOrders(), tokenSource.Token).ConfigureAwait(false);
                        // Orders are keyed by ticket. If the call returns null, _activeOrders
                        // becomes empty.
                        _activeOrders = orders?.ToDictionary(o => o.OrderTicket) ?? new Dictionary<ulong, MqlOrder>();

                        cancellationToken.WaitOne(1);
                        _apiLog.Trace($"{_activeOrders?.Count} Open orders downloaded.");

                        _apiLog.Trace("Downloading positions...");
                        // The whole positions dictionary is replaced. OnMtApiClientOnExecution
                        // looks it up by symbol.
                        var positions = await ReadPositions(tokenSource.Token).ConfigureAwait(false);
                        _positions = positions;
                        _apiLog.Trace("Positions downloaded.");

                        cancellationToken.WaitOne(1);
                    }

                    cancellationToken.WaitOne(1);
                    _apiLog.Trace("Ensure any MtApi5 expert is running in MT5...");
                    // The lambda only starts EnsureAnyExpertRunningAsync, and its returned task is
                    // not awaited inside Execute.
                    await Execute(() =>
                    {
                        _mtAlroniaClient?.EnsureAnyExpertRunningAsync();
                    }, tokenSource.Token);
                }
                finally
                {
                    // The handler is detached so that a later cancel of the platform token does
                    // not touch the token source after it is disposed.
                    cancellationToken.Canceled -= handler;
                }
            }
        }
    }
}
