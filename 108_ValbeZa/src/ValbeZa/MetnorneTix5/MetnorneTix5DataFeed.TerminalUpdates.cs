/*
 * Handles the callbacks that come from the MtApi5 terminal client and turns them into this
 * datafeed's connection status and events. Expert-close and connection-state callbacks set the
 * connection status and decide whether to disconnect, reconnect or do nothing. Quote, account,
 * position and order callbacks are merged into cached state: `_subscribedSymbols`, `_account`,
 * `_positions`, `_activeOrders` and the order-tracking sets, each locked on the collection itself
 * while in use. Events are raised only when a field really changed, as judged by `HasDifference`.
 * Order updates end on the UI thread in an overload of `OnOrderChanged` that takes the change
 * flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Helper;
using ValbeZa.Helper.Datafeed;
using ValbeZa.Helper.Handlers;
using ValbeZa.MetnorneTix5.Helpers;
using ValbeZa.Plugins;
using MtApi5;
using Instrument = ValbeZa.Plugins.Instrument;

namespace ValbeZa.MetnorneTix5
{
    public sealed partial class MetnorneTix5DataFeed : IDatafeedLevel1, IDatafeedLevel2
    {
        private void OnMtApiClientExpertClosed(int expertHandle, ExpertCloseReason closeReason)
        {
            int intCloseReason = (int) closeReason;
            // `Interlocked.Exchange` stores this reason and returns the one stored before. If the
            // same reason arrives twice in a row, the second call is dropped, so two
            // CloseByTerminal notifications lead to a single `Disconnect`. A different reason is
            // still handled.
            if (Interlocked.Exchange(ref _lastExpertCloseReason, intCloseReason) == intCloseReason)
            {
                return;
            }

            // The close reason is logged only while the feed is Connected, and only for the three
            // reasons listed. Other reasons are handled below without a log entry.
            if (ConnectionStatus == DatafeedConnectionStatus.Connected)
            {
                switch (closeReason)
                {
                    case ExpertCloseReason.CloseByAccountChanged:
                        Log.Info(InfoLogLevel.Info, Name, "Connection to service failed. Reason: Account changed.");
                        break;
                    case ExpertCloseReason.CloseByInitFailed:
                        Log.Info(InfoLogLevel.Info, Name, "Connection to service failed. Reason: Failed to init expert.");
                        break;
                    case ExpertCloseReason.CloseByTerminal:
                        Log.Info(InfoLogLevel.Info, Name, "Connection to service failed. Reason: Terminal was closed.");
                        break;
                }
            }

            // CloseByTerminal disconnects and ends here. The four grouped reasons fall through to
            // `RequestReconnect`. Any other reason returns with no action.
            switch (closeReason)
            {
                case ExpertCloseReason.CloseByTerminal:
                    Disconnect(false, false, true);
                    return;
                case ExpertCloseReason.CloseByExpert:
                case ExpertCloseReason.CloseByParameters:
                case ExpertCloseReason.CloseByAccountChanged:
                case ExpertCloseReason.CloseByTemplate:
                    break;
                default:
                    return;
            }

            RequestReconnect();
        }

        private void OnMtAlroniaClientConnectionStateChanged(object sender, Mt5ConnectionEventArgs e)
        {
            _apiLog.Trace("ConnectionStatus for service changed: {0}. {1}", e.Status, e.ConnectionMessage);
            // Starts from the current status, so an `Mt5ConnectionState` value not listed in the
            // switch keeps the status and is filtered out by the equality check.
            var newConnectionState = _connectionStatus;

            switch (e.Status)
            {
                case Mt5ConnectionState.Connected:
                    newConnectionState = DatafeedConnectionStatus.Connected;
                    break;
                case Mt5ConnectionState.Connecting:
                    newConnectionState = DatafeedConnectionStatus.Connecting;
                    break;
                case Mt5ConnectionState.Disconnected:
                    newConnectionState = DatafeedConnectionStatus.Disconnected;
                    break;
                case Mt5ConnectionState.Failed:
                    newConnectionState = DatafeedConnectionStatus.ConnectionLost;
                    break;
            }

            // Only real transitions are forwarded, so a repeated Connected notification raises no
            // `ConnectionStatusChanged`.
            if (newConnectionState == _connectionStatus)
            {
                return;
            }

            OnConnectionStatusChanged(newConnectionState);
        }

        /// <summary>
        /// The field is overwritten before the event is raised. Handlers receive the new status,
        /// the previous one and the manual-disconnect flag together.
        /// </summary>
        private void OnConnectionStatusChanged(DatafeedConnectionStatus connectionStatus)
        {
            var oldConnectionStatus = _connectionStatus;

            _connectionStatus = connectionStatus;
            ConnectionStatusChanged?.Invoke(this, new DatafeedConnectionStatusEventArgs(connectionStatus, oldConnectionStatus, _isManuallyDisconnected));
        }

        /// <summary>
        /// Starts a reconnect of the client when the feed still counts as Connected or Connecting
        /// but the client is not connected. It returns early if the client is connected, if no
        /// client exists, or if the client is already connecting, so `ConnectAsync` calls do not
        /// overlap. A failure is only traced, so no exception reaches the caller, and a later call
        /// can try again.
        /// </summary>
        private async Task UpdateConnectionStatus()
        {
            if (CheckExpertClientConnection())
            {
                return;
            }

            if (ConnectionStatus != DatafeedConnectionStatus.Connected &&
                ConnectionStatus != DatafeedConnectionStatus.Connecting)
            {
                return;
            }

            if (_mtApiClient == null || _mtApiClient.ConnectionState == Mt5ConnectionState.Connecting)
            {
                return;
            }

            try
            {
                _apiLog.Trace("Connecting to MtApi5 expert [host={0}, port={1}]...", MTAlroniaConnectorHost, MT5ConnectorPort);
                await _mtApiClient.ConnectAsync(MTAlroniaConnectorHost, MT5ConnectorPort)
                    .ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                _apiLog.TraceWithDumper("Connect to MtApi5 expert failed {0}.", ex);
            }
        }

        /// <summary>
        /// True only when a client exists and reports Connected. A null client counts as not
        /// connected.
        /// </summary>
        private bool CheckExpertClientConnection() => _mtApiClient != null &&
                                                      _mtApiClient.ConnectionState ==
                                                      Mt5ConnectionState.Connected;

        private double GetContractSize(IInstrument instrument)
        {
            // CFD and currency instruments use a contract size of 1. Every other type takes the
            // raw point value mapped for this datafeed manager's id.
            if (instrument.InstrumentType == InstrumentType.CFD || instrument.InstrumentType == InstrumentType.Currency)
            {
                return 1.0;
            }

            return instrument.GetMappedRawPointValue(DatafeedManager.Id);
        }

        private int GetQuantityDivider(IInstrument instrument)
            => instrument.GetMappedRawQuantityDivider(DatafeedManager.Id);

        private void OnNewQuote(Mt5Quote q)
        {
            if (ConnectionStatus != DatafeedConnectionStatus.Connected)
            {
                return;
            }

            // A quote for a symbol outside the subscribed set is dropped. While at least one
            // subscription exists, that symbol is also queued for unsubscribing. With an empty set
            // nothing is queued. `_symbolsToUnsubscribe` is locked here while `_subscribedSymbols`
            // is still held.
            lock (_subscribedSymbols)
            {
                if (!_subscribedSymbols.Contains(q.Instrument))
                {
                    if (_subscribedSymbols.Count > 0)
                    {
                        _apiLog.Trace("AT is not subscribed to: {0}. Adding to unsubscribe queue.", q.Instrument);
                        lock (_symbolsToUnsubscribe)
                        {
                            _symbolsToUnsubscribe.Add(q.Instrument);
                        }
                    }

                    return;
                }
            }

            var instrument = _instrumentResolver.GetInstrument(q.Instrument);
            // `IsValid != true` covers both a null instrument and an invalid one. Either way the
            // symbol is queued for unsubscribing.
            if (instrument?.IsValid != true)
            {
                _apiLog.Trace("There is no valid AT instrument for: {0}. Adding to unsubscribe queue.", q.Instrument);
                lock (_symbolsToUnsubscribe)
                {
                    _symbolsToUnsubscribe.Add(q.Instrument);
                }

                return;
            }

            var rtData = _subscriptionsHandler.GetInstrumentData(instrument);
            // Without real-time data from the subscriptions handler there is nowhere to keep the
            // daily volume, so nothing is published.
            if (rtData == null)
            {
                return;
            }

            // A positive TradeTickValueLoss is passed as the rate for the instrument's currency,
            // but only when a rate strategy is set.
            if (q.TradeTickValueLoss > 0)
            {
                _currencyRatesStrategy?.SetRate(instrument.Currency, (decimal)q.TradeTickValueLoss);
            }

            var quote = new Level1Quote(instrument);
            quote.SetTimestamp(q.Time);

            // Comparing with `double.Epsilon` treats a zero or negative price as absent, so that
            // side is neither set nor flagged.
            if (q.Ask > double.Epsilon)
            {
                quote.SetAskPrice(q.Ask);
                quote.SetUpdateFlag(Level1Quote.UpdateType.Ask);
            }

            if (q.Bid > double.Epsilon)
            {
                quote.SetBidPrice(q.Bid);
                quote.SetUpdateFlag(Level1Quote.UpdateType.Bid);
            }

            double lastPrice = GetLastPriceFromTick(q);
            if (lastPrice > double.Epsilon)
            {
                quote.SetLastPrice(lastPrice);
                quote.SetUpdateFlag(Level1Quote.UpdateType.LastPrice);
            }

            // Volume is the increase in the daily counter. For example, a stored 1000 and a new
            // 1030 give 30. On the first valid daily value, the tick's own volume is used instead.
            // When the daily value is out of range, volume stays 0 and the stored value is kept. A
            // drop such as 1030 to 5 gives a negative value, so no volume is flagged.
            long volume = 0;
            long? actualVolume = GetVolume(q.DailyVolumeTick, q.DailyVolumeReal);
            if (actualVolume != null)
            {
                if (rtData.LastDailyVolume.HasValue)
                {
                    // `??` binds looser than subtraction, so the whole difference falls back to 0
                    // if it is null.
                    volume = actualVolume - rtData.LastDailyVolume ?? 0;
                }
                else
                {
                    volume = GetVolume((long) q.Volume, (long) q.VolumeReal) ?? 0;
                }

                // The stored daily value is updated even when the difference is zero or negative,
                // so the next tick measures from this value.
                rtData.LastDailyVolume = actualVolume;
            }

            if (volume > 0)
            {
                quote.SetVolume(volume);
                quote.SetUpdateFlag(Level1Quote.UpdateType.Volume);
            }

            // A quote with no flagged field is not published at all.
            if (quote.Update == Level1Quote.UpdateType.None)
            {
                return;
            }

            if (q.IsRealtime)
            {
                quote.SetQuoteUpdateType(Level1Quote.QuoteUpdateType.Push);
            }
            else
            {
                quote.SetQuoteUpdateType(Level1Quote.QuoteUpdateType.Pull);
            }

            // Subscribers receive the persistent form of the quote, not the mutable `Level1Quote`
            // built here.
            var quoteEventArgs = new Level1QuoteEventArgs(quote.ToPersistent());
            NewQuote?.Invoke(this, quoteEventArgs);

            // A time-and-sales item is raised only when the last price or the volume was flagged,
            // so bid/ask-only ticks produce none. The `int` cast on `Size` cannot overflow,
            // because both ways of computing volume stay at or below `int.MaxValue`.
            if (!quote.Update.HasFlag(Level1Quote.UpdateType.LastPrice) &&
                !quote.Update.HasFlag(Level1Quote.UpdateType.Volume))
            {
                return;
            }

            var timeSalesInfo = new DatafeedTimeSalesInfo();
            timeSalesInfo.Timestamp = quote.Timestamp;
            timeSalesInfo.Instrument = quote.Instrument;
            timeSalesInfo.Price = quote.LastPrice;
            timeSalesInfo.Size = (int) quote.Volume;
            NewTimeSalesItem?.Invoke(this, new DatafeedTimeSalesInfoEventArgs(timeSalesInfo));
        }

        /// <summary>
        /// Picks the volume source from the VolumeMode connect parameter: Real, Tick, or, for any
        /// other mode, real when positive and tick otherwise. For example, real 0 and tick 57 give
        /// 57. A value below 0 or above `int.MaxValue` returns null, and so does a null chosen
        /// input.
        /// </summary>
        private long? GetVolume(long? volumeTick, long? volumeReal)
        {
            long? volume;
            var volumeMode = (MT5VolumeMode) _connectParams.GetAsInt32(MT5Constants.VolumeMode);

            switch (volumeMode)
            {
                case MT5VolumeMode.Real:
                    volume = volumeReal;
                    break;
                case MT5VolumeMode.Tick:
                    volume = volumeTick;
                    break;
                default:
                    volume = volumeReal > 0 ? volumeReal : volumeTick;
                    break;
            }

            if (volume > int.MaxValue || volume < 0)
            {
                return null;
            }

            return volume;
        }

        private void OnAccountChanged(MqlAccount account)
        {
            // Account updates are ignored until an account object has been set up.
            if (_account == null)
            {
                return;
            }

            var changes = new List<DatafeedAccountChangedEventArgs.Change>();
            lock (_account)
            {
                // An update older than the stored one is dropped. An update with an equal
                // timestamp is still merged.
                if (_account.UpdateTime > account.UpdateTime)
                {
                    return;
                }

                // Descriptive fields such as name, company, currency, server and modes are copied
                // on every update but never add a change. Only the numeric fields below, when
                // changed, produce entries.
                _account.UpdateTime = account.UpdateTime;
                _account.AccountCompany = account.AccountCompany;
                _account.AccountName = account.AccountName;

                if (HasDifference(_account.AvailableMargin, account.AvailableMargin))
                {
                    _account.AvailableMargin = account.AvailableMargin;
                    changes.Add(
                        new DatafeedAccountChangedEventArgs.Change(AccountItem.DailyProfitLoss,
                            _account.AvailableMargin));
                }

                if (HasDifference(_account.Balance, account.Balance))
                {
                    _account.Balance = account.Balance;
                    changes.Add(
                        new DatafeedAccountChangedEventArgs.Change(AccountItem.CashValue, _account.Balance));
                }

                if (HasDifference(_account.Equity, account.Equity))
                {
                    _account.Equity = account.Equity;
                    changes.Add(
                        new DatafeedAccountChangedEventArgs.Change(AccountItem.NetLiquidation, _account.Equity));
                }

                _account.Currency = account.Currency;

                if (HasDifference(_account.InitialMargin, account.InitialMargin))
                {
                    _account.InitialMargin = account.InitialMargin;
                    changes.Add(
                        new DatafeedAccountChangedEventArgs.Change(AccountItem.NetLiquidationByCurrency,
                            _account.InitialMargin));
                }

                if (HasDifference(_account.MaintenanceMargin, account.MaintenanceMargin))
                {
                    _account.MaintenanceMargin = account.MaintenanceMargin;
                    changes.Add(
                        new DatafeedAccountChangedEventArgs.Change(AccountItem.MaintenanceMargin,
                            _account.MaintenanceMargin));
                }

                _account.MarginMode = account.MarginMode;
                _account.Server = account.Server;
                _account.TradeMode = account.TradeMode;

                if (HasDifference(_account.UsedMargin, account.UsedMargin))
                {
                    _account.UsedMargin = account.UsedMargin;
                    changes.Add(
                        new DatafeedAccountChangedEventArgs.Change(AccountItem.InitialMargin,
                            _account.UsedMargin));
                }
            }

            // The event is raised outside the lock, and only when at least one numeric value
            // changed.
            if (changes.Count == 0)
            {
                return;
            }

            // The name is formatted from the incoming account's name and login, not from the
            // cached copy.
            string accountName = FormatAccount(account.AccountName, account.Login);
            AccountChanged?.Invoke(this, new DatafeedAccountChangedEventArgs(accountName, changes));
        }

        /// <summary>
        /// An incoming value that fails `GlobalHelper.IsValidDouble` never counts as a difference,
        /// so it cannot overwrite a stored value. Otherwise any gap of at least `double.Epsilon`
        /// counts. For example, 100.0 against 100.0 gives false, and 100.0 against 100.01 gives
        /// true.
        /// </summary>
        private bool HasDifference(double oldValue, double newValue)
        {
            if (!GlobalHelper.IsValidDouble(newValue))
            {
                return false;
            }

            if (Math.Abs(oldValue - newValue) < double.Epsilon)
            {
                return false;
            }

            return true;
        }

        private void OnPositionChanged(MqlPosition position)
        {
            if (_positions == null)
            {
                return;
            }

            string symbol = position.Symbol;
            bool newPositionAdded;
            var volumeChanged = false;

            lock (_positions)
            {
                // Positions are keyed by symbol. The first update for a symbol stores the incoming
                // object itself, and later updates are merged into that stored instance.
                newPositionAdded = !_positions.TryGetValue(symbol, out var lastPosition);
                if (newPositionAdded)
                {
                    _positions.Add(symbol, position);
                }
                else
                {
                    // An update is dropped as stale only when both timestamps are valid and the
                    // incoming one is older.
                    if (Mt5TimeConverter.IsValidUnixTime(position.LastUpdated, false) &&
                        Mt5TimeConverter.IsValidUnixTime(lastPosition.LastUpdated, false) &&
                        position.LastUpdated < lastPosition.LastUpdated)
                    {
                        return;
                    }

                    lastPosition.Symbol = symbol;

                    // A blank account in the update never replaces the stored account.
                    bool accountChanged = !string.IsNullOrWhiteSpace(position.Account) && lastPosition.Account != position.Account;
                    if (accountChanged)
                    {
                        lastPosition.Account = position.Account;
                    }

                    // Types are compared after conversion, so two raw types that map to the same
                    // `PositionType` do not count as a change.
                    var positionType = _converter.GetAlroniaPositionType(position);
                    bool typeChanged = _converter.GetAlroniaPositionType(lastPosition) != positionType;
                    if (typeChanged)
                    {
                        lastPosition.Type = position.Type;
                    }

                    // A price at or below 1e-9 is ignored, so a zero price from the terminal
                    // cannot clear the stored price.
                    bool priceChanged = position.Price > 1e-9 && HasDifference(lastPosition.Price, position.Price);
                    if (priceChanged)
                    {
                        lastPosition.Price = position.Price;
                    }

                    bool swapChanged = HasDifference(lastPosition.Swap, position.Swap);
                    if (swapChanged)
                    {
                        lastPosition.Swap = position.Swap;
                    }

                    // ProfitLoss is merged but is not among the flags checked below, so an update
                    // that only changes P/L leaves through the early return.
                    if (HasDifference(lastPosition.ProfitLoss, position.ProfitLoss))
                    {
                        lastPosition.ProfitLoss = position.ProfitLoss;
                    }

                    // When the converted type is Flat, volume is forced to 0. This counts as a
                    // change only if the stored volume was not already 0.
                    if (positionType != PositionType.Flat)
                    {
                        volumeChanged = HasDifference(lastPosition.Volume, position.Volume);
                        if (volumeChanged)
                        {
                            lastPosition.Volume = position.Volume;
                        }
                    }
                    else if (lastPosition.Volume != 0)
                    {
                        lastPosition.Volume = 0;
                        volumeChanged = true;
                    }

                    // LastUpdated only moves forward, and only to a valid time.
                    bool lastUpdatedChanged = Mt5TimeConverter.IsValidUnixTime(position.LastUpdated, false) &&
                                              position.LastUpdated > lastPosition.LastUpdated;
                    if (lastUpdatedChanged)
                    {
                        lastPosition.LastUpdated = position.LastUpdated;
                    }

                    if (!accountChanged && !typeChanged && !priceChanged && !volumeChanged && !lastUpdatedChanged && !swapChanged)
                    {
                        return;
                    }
                }
            }

            if (newPositionAdded)
            {
                // A currency conversion rate is calculated once, when the symbol's position is
                // first seen.
                CalculateCurrencyConvertRate(position);
            }

            // An event fires for a new position, or for a volume change where the incoming volume
            // is non-zero. A position going flat, or a change only to price, swap or account,
            // updates the cache silently. The event is built from the incoming object, not from
            // the merged cache entry.
            if (newPositionAdded || (volumeChanged && position.Volume != 0))
            {
                FirePositionChanged(position);
            }
        }

        private void FirePositionChanged(MqlPosition position)
        {
            // If the conversion yields null, no `PositionChanged` event is raised.
            var datafeedPosition = MqlPositionToATPosition(position);
            if (datafeedPosition == null)
            {
                return;
            }

            PositionChanged?.Invoke(this, new DatafeedPositionEventArgs(datafeedPosition));
        }

        private void OnOrderChanged(MqlOrder order)
        {
            if (_activeOrders == null)
            {
                return;
            }

            _tradingLog.TraceWithDumper("OnOrderChanged {0}", order);
            ulong orderTicket = order.OrderTicket;

            // The flags start as true, so a newly seen order, or one with ticket 0, is passed on
            // as fully changed.
            bool currentVolumeChanged = true;
            bool initialVolumeChanged = true;
            bool swapChanged = true;
            bool commissionChanged = true;

            MqlOrder lastMqlOrder = null;
            // Ticket 0 marks an order without a broker ticket. Such orders skip the
            // `_activeOrders` cache and are identified by their comment further down.
            bool isBrokerOrder = orderTicket != 0;
            if (isBrokerOrder)
            {
                lock (_activeOrders)
                {
                    // The first update for a ticket stores the incoming object itself.
                    // `lastMqlOrder` then stays null and the merge is skipped.
                    if (!_activeOrders.TryGetValue(orderTicket, out lastMqlOrder))
                    {
                        _activeOrders.Add(orderTicket, order);
                    }

                    if (lastMqlOrder != null)
                    {
                        var orderState = _converter.GetAlroniaOrderState(order.OrderState);
                        var lastState = _converter.GetAlroniaOrderState(lastMqlOrder.OrderState);

                        // An incoming Cancelled state is dropped, and the cached order is left
                        // unchanged.
                        if (orderState == OrderState.Cancelled)
                        {
                            return;
                        }

                        // A jump from a closed state back to an opened state is ignored, so a late
                        // open update cannot reopen a finished order.
                        if (lastState != OrderState.Cancelled &&
                            orderState != OrderState.Cancelled &&
                            OrderHelper.IsOrderStateClosed(lastState) && OrderHelper.IsOrderStateOpened(orderState))
                        {
                            return;
                        }

                        // Volumes and prices are merged only when positive. A zero from the
                        // terminal therefore never clears a stored value.
                        initialVolumeChanged = order.VolumeInitial > 0 && HasDifference(lastMqlOrder.VolumeInitial, order.VolumeInitial);
                        if (initialVolumeChanged)
                        {
                            lastMqlOrder.VolumeInitial = order.VolumeInitial;
                        }

                        currentVolumeChanged = HasDifference(lastMqlOrder.VolumeCurrent, order.VolumeCurrent);
                        if (currentVolumeChanged)
                        {
                            lastMqlOrder.VolumeCurrent = order.VolumeCurrent;
                        }

                        bool commentChanged = !string.IsNullOrWhiteSpace(order.Comment) && lastMqlOrder.Comment != order.Comment;
                        if (commentChanged)
                        {
                            lastMqlOrder.Comment = order.Comment;
                        }

                        bool priceChanged = order.Price > 0 && HasDifference(lastMqlOrder.Price, order.Price);
                        if (priceChanged)
                        {
                            lastMqlOrder.Price = order.Price;
                        }

                        bool stopPriceChanged = order.StopPrice > 0 && HasDifference(lastMqlOrder.StopPrice, order.StopPrice);
                        if (stopPriceChanged)
                        {
                            lastMqlOrder.StopPrice = order.StopPrice;
                        }

                        bool typeChanged = lastMqlOrder.OrderType != order.OrderType;
                        if (typeChanged)
                        {
                            lastMqlOrder.OrderType = order.OrderType;
                        }

                        bool stateChanged = lastMqlOrder.OrderState != order.OrderState && orderState != OrderState.Cancelled;
                        if (stateChanged)
                        {
                            lastMqlOrder.OrderState = order.OrderState;
                        }

                        // LastChange only moves forward.
                        bool lastChangeChanged = order.LastChange > 0 && order.LastChange > lastMqlOrder.LastChange;
                        if (lastChangeChanged)
                        {
                            lastMqlOrder.LastChange = order.LastChange;
                        }

                        bool filledPriceChanged = order.FilledPrice > 1e-9 && HasDifference(lastMqlOrder.FilledPrice, order.FilledPrice);
                        if (filledPriceChanged)
                        {
                            lastMqlOrder.FilledPrice = order.FilledPrice;
                        }

                        // Swap, commission and fee values within 1e-9 of zero are ignored, so they
                        // cannot clear stored amounts. The swap and commission flags are also
                        // passed on to the UI-thread handler.
                        swapChanged = Math.Abs(order.Swap) > 1e-9 && HasDifference(lastMqlOrder.Swap, order.Swap);
                        if (swapChanged)
                        {
                            lastMqlOrder.Swap = order.Swap;
                        }

                        commissionChanged = Math.Abs(order.Commission) > 1e-9 && HasDifference(lastMqlOrder.Commission, order.Commission);
                        if (commissionChanged)
                        {
                            lastMqlOrder.Commission = order.Commission;
                        }

                        bool feeChanged = Math.Abs(order.Fee) > 1e-9 && HasDifference(lastMqlOrder.Fee, order.Fee);
                        if (feeChanged)
                        {
                            lastMqlOrder.Fee = order.Fee;
                        }

                        if (initialVolumeChanged || currentVolumeChanged || commentChanged || priceChanged ||
                            stopPriceChanged ||
                            typeChanged || stateChanged || lastChangeChanged || filledPriceChanged ||
                            swapChanged || commentChanged || commissionChanged || feeChanged)
                        {
                            // Processing continues with the merged cached instance, so later steps
                            // see the order's full accumulated state and not just this partial
                            // update.
                            order = lastMqlOrder;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
            }

            lock (_resubmittedOrders)
            {
                // Orders listed as resubmitted or pending resubmission are not forwarded. Each set
                // is locked separately.
                if (_resubmittedOrders.Contains(orderTicket))
                {
                    return;
                }
            }

            lock (_pendingResubmitOrders)
            {
                if (_pendingResubmitOrders.Contains(orderTicket))
                {
                    return;
                }
            }

            // An order whose symbol cannot be resolved is written to both the trading log and the
            // core log, then dropped.
            var instrument = _instrumentResolver.GetInstrument(order.Symbol);
            if (instrument == null)
            {
                _tradingLog.Trace("OnOrderChanged. Instrument is null {0}", order.Symbol);
                Core.Log.Info(InfoLogLevel.Info, Name, "Cannot process order for \"{0}\". Instrument is null.", order.Symbol);
                return;
            }

            string orderNumber;
            // Broker orders are named by their ticket and other orders by their comment. A blank
            // name drops the order.
            if (isBrokerOrder)
            {
                orderNumber = orderTicket.ToString();
            }
            else
            {
                orderNumber = order.Comment;
            }

            if (string.IsNullOrWhiteSpace(orderNumber))
            {
                return;
            }

            if (!isBrokerOrder)
            {
                lock (_processedUnknownOrders)
                {
                    // `Add` returns false for a name already recorded, so each order without a
                    // ticket is processed only once.
                    if (!_processedUnknownOrders.Add(orderNumber))
                    {
                        return;
                    }
                }
            }

            if (!TryParseAlroniaOrderIdFromComment(order.Comment, out int agenaOrderID))
            {
                // When the comment holds no parsable id, `LocalOrderId` is used. The unchecked
                // cast wraps, rather than throws, on values outside the `int` range.
                agenaOrderID = unchecked((int)order.LocalOrderId);//unknown order id
            }

            //try fix degrade main order & take profit or stop loss have the same localOrderId
            if (agenaOrderID > 0 && agenaOrderID != order.LocalOrderId)
            {
                // For broker orders, `order` is the same instance held in `_activeOrders`, so the
                // overwritten `LocalOrderId` carries over to later updates of that ticket.
                order.LocalOrderId = agenaOrderID;
            }

            // The final handling runs on the UI thread when needed, and receives the change flags,
            // the resolved instrument and the order number worked out above.
            ControlsHelper.InvokeOnUiIfRequired(Core, () =>
            {
                OnOrderChanged(order, orderTicket, currentVolumeChanged, initialVolumeChanged,swapChanged,commissionChanged, isBrokerOrder, instrument,
                    orderNumber);
            });
        }
        
    }
}
