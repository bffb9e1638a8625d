using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.JobsScheduling;
using ValbeZa.Plugins.Log;
using ValbeZa.Plugins.Tasks;
using Nevron.Collections;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.ValtaLio;

namespace ValtaLio.Datafeed
{
    sealed partial class ValtaLioDatafeed : DatafeedBase, IDatafeedLevel1, IDatafeedHistory, IDatafeedOrders, IDatafeedPositions
    {
        public override string Name
        {
            get { return "ValtaLio"; }
        }

        public override event EventHandler<LimitsOverflowEventArgs> LimitsOverflow;

        internal ValtaLioService GetValtaLioService()
        {            
            return ValtaLio;
        }

        /**
         * configuration
         */

        internal GetQuotesMethod GetQuotesMethod
        {
            get { return GetQuotesMethod.null_port_level_tcp_native_implementation; }
        }

        #region Connection

        public override event EventHandler<EventArgs> ConnectionStatusChanged;
        public override event EventHandler<EventArgs> ReconnectRequested;

#if UNRESOLVED_API
        internal void RefreshState()
        {
            AssertConnected();

            var row = ValbeZa.CurrentContext.Provider.GetParameter(Name, "ValtaLioCredentials");
            // A missing entry is an error, but an entry whose ValueString is null is silently
            // ignored.
            if (row == null) throw new PluginException("No stored FxCM credentials entry (the key name that is)");

            if (row["ValueString"] != null)
            {
                // The stored value is comma-separated; the first two fields go to the login prompt
                // and the third, if present, is a visibility flag.
                var motoko = Convert.ToString(row["ValueString"]).Split(',');
                // With fewer than three fields nothing is shown, and no error is raised.
                if (motoko.Length >= 3)
                {
                    var isVisible = false;

                    // A third field that does not parse as a bool leaves isVisible false.
                    bool.TryParse(motoko[2], out isVisible);
                    ValtaLioMisc.PresentLogin(motoko[0], motoko[1], isVisible);
                }

            }
        
        }


#endif

        #endregion

        public override DatafeedConnectionStatus ConnectionStatus { get; protected set; }

        public override void Initialize(DatafeedConnectParameters parameters)
        {
            // Repeat calls are ignored, so the base setup runs only once per instance.
            if (InitializeCalled)
                return;
            ConnectParameters = parameters;
            InitializeCalled = true;
        }

        public override void Connect(AlroniaCancellationToken setup, bool alive)
        {
            AccountType = GetParameter(AccountTypeParameter, FwAccountType.Demo.ToString());
            ValtaLio = new ValtaLioService(new FwHost(GetParameter(ServerParameter, DefaultServer)));
            SetConnectionStatus(DatafeedConnectionStatus.Connecting);
            try
            {
                ValtaLio.login(GetParameter(UserParameter, string.Empty), GetParameter(PasswordParameter, string.Empty), AccountType);
                SetConnectionStatus(DatafeedConnectionStatus.Connected);
            }
            catch (FwHost.Exception e)
            {
                LogError("Could not log in to ValtaLio ({0}): {1}", e.CauseCode, e.Message);
                SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
            }
        }

        public override void Disconnect(bool alive)
        {
            ValtaLio?.logout();
            SetConnectionStatus(DatafeedConnectionStatus.Disconnected);
        }


        #region Historical Data

        public OpenPriceStrategy OpenPriceStrategy
        {
            get { return OpenPriceStrategy.NewTick; }
        }

        public DatafeedHistoryRequest ConvertToSupportedRequest(DatafeedHistoryRequest request)
        {
            return request;
        }

        public void AsyncGetHistory(int requestReference, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback)
        {
            AssertConnected();

   
            #region Worker
                ValtaLioService.Async.RunAsync
                (
                    delegate(ValtaLioService.Async async)
                    {
                        async.RequestReference = requestReference;
                        // The cast throws if LastBarDate is null, before the worker ever runs.
                        async.AregmentDate = request.FromDate;
                        async.AregmentInterval = request.TimeFrame;
                        async.AregmentCount = request.BarsCount;
                        async.AregmentEndDate = request.ToDate;
                        async.AregmentModel = GetQuotesMethod;
                        async.SetHost(ValtaLio.Host);

                    },
                    (async) =>
                    {
                        ValtaLio.query_history(
                            request.Instrument.Name,
                            (bars, exception, message) =>
                            {

                                // Bars that fail is_valid are dropped, so the callback may get
                                // fewer bars than requested, or an empty list.
                                List<Bar> builder = new List<Bar> { };
                                if (bars != null)
                                    foreach (var bar in bars)
                                        if (bar.is_valid())
                                            builder.Add(new Bar
                                                (
                                                bar.Date,
                                                    bar.Open,
                                                Math.Max(Math.Max(bar.High, bar.Open), Math.Max(bar.Low, bar.Close)),
                                                    Math.Min(Math.Min(bar.High, bar.Open), Math.Min(bar.Low, bar.Close)),
                                                    bar.Close,
                                                    (long)bar.Volume
                                                )
                                            );
                                // The async handle is disposed even if the callback throws, so it
                                // cannot leak.
                                if (exception != null)
                                    LogError("History of {0} failed ({1}): {2}", request.Instrument.Name, exception.CauseCode, message);
                                var store = new BarStore(request.Instrument, request.TimeFrame);
                                store.AddRange(builder);
                                try { callback(this, async.RequestReference, request, store); }
                                finally { async.Dispose(); }


                            }, new ValtaLioService.QueryHistoryArgs
                            {
                                AllowPartial = true,
                                EndDate = request.ToDate,
                                StartDate = request.FromDate,
                                Period = PeriodHelper.CharToPeriod(request.TimeFrame),
                                GetQuotesMethod = GetQuotesMethod
                            });
                    });


            #endregion
        }

        public void StopAsyncGet(int requestReference)
        {
        }

        #endregion

        #region Limits

        public DatafeedLimits GetDatafeedLimits()
        {
            var limits = new DatafeedLimits();
#if UNRESOLVED_API

            foreach (var ft in PeriodHelper.BarTypes)
            {
                // Every bar type and period is marked as having history back to DateTime.MinValue.
                foreach (var v in PeriodHelper.BarPeriods)
                    limits.MinUseableHistoryAvailable.Add(ft.Type, v, DateTime.MinValue);
            }
            limits.MaxHistoryPerRequest = 10000;
            limits.MaxHistoryPerRequestRestrictedIntraday = 10000;
            limits.MaxHistoryPerRequestRestrictedEOD = 10000;

            // The per-hour limit (16001) is above the per-day limit (10001), so the daily cap is
            // the one that binds over a full day.
            limits.MaxHistoryPerSecond = 15;
            limits.MaxHistoryPerMinute = 280;
            limits.MaxHistoryPerHour = 16001;
            limits.MaxHistoryPerDay = 10001;

            limits.MaxIntradayPeriod = Bars.EolPeriods;

            limits.NewTickInMilliSeconds = false;
#endif
            return limits;

        }

        #endregion



        #region Orders

        #region Interface-Events
        public event EventHandler<OrderChangedEventArgs> OrderChanged;
        public event EventHandler<DatafeedOrderEventArgs> NewOrder;
        public event EventHandler<DatafeedAccountChangedEventArgs> AccountChanged;
        #endregion 

        #region Pending Order methods

        public void SubmitOrder(ITradingOrder order)
        {
            AssertConnected();

            var request = new ValtaLioService.NewOrderRequest();
            // An order that is both limit and stop gets only the limit rate, because the stop
            // branch is an else.
            if (order.Type == OrderType.Limit || order.Type == OrderType.StopLimit)
            {
                var lmt = order;
                request.LimitRate = lmt.Price;
            }
            else if (order.Type == OrderType.Stop)
            {
                var stp = order;
                request.StopRate = stp.StopPrice;
            }

            if (order.Type == OrderType.Stop || order.Type == OrderType.Limit)
            {
                request.ExpirationTime = order.Gtd;
            }
            else
            {
                // Non-limit and non-stop orders are given an expiry 100 months from now, for
                // example a submission made now expires about 8 years and 4 months later.
                request.ExpirationTime = DateTime.UtcNow;
                request.ExpirationTime = request.ExpirationTime.Value.AddMonths(100);
            }

            // The first supported special id that prefixes DatafeedData wins; a null DatafeedData throws
            // here.
            foreach (var sid in ValtaLioMisc.FXCM_SUPPORTED_SPECIAL_IDS_N)
            {
                if (order.DatafeedData.StartsWith(sid, StringComparison.OrdinalIgnoreCase))
                {
                    request.SpecialId = sid;
                    break;
                }
            }

            request.Type = ToValtaLioOrderType(order.Type);
            request.IsBuy = (order.OrderDirection == OrderDirection.Buy);
            // The cast truncates the quantity, so 1.9 is sent as 1.
            request.Quantity = ((int)order.Quantity);
            request.Instrument = FindInstrument(order.Instrument.Name);

            
            if (!order.Account.IsSimulation)
                request.AccountId = (order.Account).Name; 
            else
            {
                // Orders on a simulation account are routed to the first simulation account,
                // whichever one placed them.
                var t = Core.TradingManager.Accounts.Where(a => a.IsSimulation);
                if (!t.Any())
                    throw new Exception("Could not find any SIM accounts");
                request.AccountId = t.First().Name;
            }

            string id = null;
            try
            {
                if (order.OrderDirection == OrderDirection.Sell)
                {
                    // For the sell side the direction is flipped before calling sell, so a Sell
                    // is sent with IsBuy true.
                    request.IsBuy = !request.IsBuy;
                    id = ValtaLio.sell(request).order_id;
                }
                else
                    id = ValtaLio.buy(request).order_id;
                RaiseOrderChanged(new OrderChangedEventArgs { OrderNumber = order.OrderNumber, NewOrderNumber = id,
                    OrderState = OrderState.Working, LastChange = DateTime.Now, OrderType = order.Type, Quantity = order.Quantity });
            }
            catch (FwHost.Exception e)
            {
                // Any account type other than "real" turns broker errors into a plain Exception,
                // which loses the FwHost type and cause code for callers.
                if (!AccountType.Equals("real", StringComparison.OrdinalIgnoreCase))
                {
                    throw new Exception("Failed to submit demo account order: " + e.Message);
                }
                throw;
            }
        }

        internal void RaiseNewOrder(DatafeedOrderEventArgs e)
        {
            if (NewOrder != null)
                EventDispatcher.Post(() => NewOrder(this, e));
        }

        internal void RaiseOrderChanged(OrderChangedEventArgs e)
        {
            if (OrderChanged != null)
                EventDispatcher.Post(() => OrderChanged(this, e));
        }

        internal void RaiseAccountChanged(DatafeedAccountChangedEventArgs e)
        {
            if (AccountChanged != null)
                EventDispatcher.Post(() => AccountChanged(this, e));
        }

        public void ReplaceOrder(ITradingOrder order)
        {
            AssertConnected();

            double? limit = null;
            double? stop = null;

            if (order.Type == OrderType.Limit || order.Type == OrderType.StopLimit)
            {
                var lmt = order;
                limit = lmt.Price;
            }
            else if (order.Type == OrderType.Stop)
            {
                var stp = order;
                stop = stp.StopPrice;
            }

            var orderId = order.OrderNumber;
            foreach (var sid in ValtaLioMisc.FXCM_SUPPORTED_SPECIAL_IDS_N)
            {
                if (order.DatafeedData.StartsWith(sid, StringComparison.OrdinalIgnoreCase))
                {
                    // The matched special id takes the place of the order's number, and that
                    // value is what gets sent as OrderId.
                    orderId = sid;
                    break;
                }
            }
            try
            {
                ValtaLio.change_order(new ValtaLioService.UpdateOrderRequest
                {
                    OrderId = orderId,
                    Limit = limit,
                    Stop = stop,
                    DateDue = order.Gtd
                });

                RaiseOrderChanged(new OrderChangedEventArgs { OrderNumber = order.OrderNumber, OrderState = OrderState.Working,
                    LastChange = DateTime.Now, OrderType = order.Type, Price = order.Price, StopPrice = order.StopPrice, Quantity = order.Quantity });
            }
            catch (FwHost.Exception e)
            {
                if (!AccountType.Equals("real", StringComparison.OrdinalIgnoreCase))
                {
                    throw new Exception("Failed to submit demo account order: " + e.Message);
                }
                throw;


            }
        }

        public void CancelOrder(ITradingOrder order)
        {
            AssertConnected();
            var orderId = order.OrderNumber;
            foreach (var sid in ValtaLioMisc.FXCM_SUPPORTED_SPECIAL_IDS_N)
            {
                if (order.DatafeedData.StartsWith(sid, StringComparison.OrdinalIgnoreCase))
                {
                    // This uses the same number overwrite as ReplaceOrder, so a matched special id is
                    // what gets cancelled.
                    orderId = sid;
                    break;
                }
            }
            try
            {
                var response = ValtaLio.cancel_order(orderId);
                RaiseOrderChanged(new OrderChangedEventArgs { OrderNumber = order.OrderNumber, OrderState = OrderState.Cancelled, LastChange = DateTime.Now });
            }
            catch (FwHost.Exception e)
            {
                Instance.LogException(new ApplicationException(string.Format("Could not cancel order {0}: {1}",
                    orderId, e.CauseCode)));

                if (!AccountType.Equals("real", StringComparison.OrdinalIgnoreCase))
                {
                    throw new Exception("Failed to submit demo account order: " + e.Message);
                }
                throw;
            }
        }

        public void CancelAllOrders(IAccount account)
        {
            // Accounts that fail validation are rejected before anything is sent.
            if (!AsAccount(account).is_valid())
                throw new ApplicationException();

            // Only the ids of orders whose account_id matches the given account are cancelled.
            string[] wriths = ValtaLio.get_orders().Where(a => a.account_id == account.Name).Select(a => a.order_id).ToArray();
            try
            {
                ValtaLio.batch(wriths, account.Name);
                // A cancel event is raised per id only after the whole batch call succeeds, so
                // nothing is raised if it throws.
                foreach (var id in wriths)
                {
                    var a = new OrderChangedEventArgs
                    {
                        OrderNumber = id,
                        LastChange = DateTime.Now,
                        OrderState = OrderState.Cancelled
                    };
                    RaiseOrderChanged(a);
                }

            }
            catch (FwHost.Exception ex)
            {
                Instance.LogException(new ApplicationException(string.Format("Could not cancel order {0}: {1}",
                    account.Name, ex.CauseCode)));

                if (!AccountType.Equals("real", StringComparison.OrdinalIgnoreCase))
                {
                    throw new Exception("Failed to submit demo account order: " + ex.Message);
                }
                throw;
            }
        }



        #region Utility Methods

        public bool IsAllowedTimeInForce(IAccount account, TimeInForce tif)
        {
            return true;
        }

        public double GetMargin(IAccount account, IInstrument instrument)
        {
            return 0;
        }

        public int GetStopDistance(IAccount account, IInstrument instrument)
        {
            return 0;
        }


        public int GetMinQuantity(IAccount account, IInstrument instrument)
        {
            return 0;
        }

        public int GetMaxQuantity(IAccount account, IInstrument instrument)
        {
            return 0;
        }

        public int GetMinStepQuantity(IAccount account, IInstrument instrument)
        {
            return 0;
        }

        public int GetQuantityDivider(IAccount account, IInstrument instrument)
        {
            return 0;
        }

        public IEnumerable<DatafeedAccount> GetAccounts()
        {
            List<DatafeedAccount> EmergencyExperience = new List<DatafeedAccount>();
            foreach (var account in ValtaLio.get_accounts())
            {
                var build = new DatafeedAccount
                {
                    AccountNumber = account.account_id,
                    AccountValues = new AccountValues {
                    [AccountItem.TotalCashBalance] = account.balance,
                    [AccountItem.UsedMargin] = account.used_margin,
                    [AccountItem.AvailableMargin] = account.usable_margin },
                    Currency = ToCurrency(account.y_base_currency)
                };

                EmergencyExperience.Add(build);
            }
            return EmergencyExperience;
        }

        public IList<RecoveredOrder> GetClosedOrders(IAccount account, DateTime from)
        {
            return null;
        }

        public IList<RecoveredOrder> GetOpenedOrders(IAccount account)
        {
            // Only orders whose account_id matches the requested account are returned.
            var sametime = ValtaLio.get_orders().Where(a => a.account_id == account.Name);
            List<RecoveredOrder> hysterease = new List<RecoveredOrder>();
            foreach (var order in sametime)
            {
                hysterease.Add(new RecoveredOrder { Account = account.Name, Gtd = order.date_time_in_force,
                    Instrument = FindInstrument(order.instrument.symbol),
                    OrderDirection = (order.side.Equals("buy", StringComparison.OrdinalIgnoreCase) ? OrderDirection.Buy : OrderDirection.Sell),
                    Type = ToOrderType(order.type),
                    State = OrderState.Working,
                    Quantity = Convert.ToInt32(order.quantity),
                    DatafeedData = order.order_id,
                    LastChange = order.last_update,
                    OrderNumber = order.order_id
                }
                );
            }
            return hysterease;
        }

        internal string GetInstrumentKey(IInstrument instrument)
        {
            // Separators are normalised, so "eur_usd" and "EUR-USD" both become "EUR/USD".
            return instrument.Name.ToUpper().Replace("_", "/").Replace("-", "/");
        }

        public Instrument FindInstrument(string symbol)
        {
            string strippedSymbol = ValtaLioMisc.StripOutSymbol(symbol.ToUpper());
            // The lookup uses the raw symbol, not the stripped one; the stripped form only decides
            // below whether to register the instrument.
            var result = ValtaLio.get_instrument(symbol);
            
            if (result != null)
            {
                var fwInstrument = result;
                Instrument instrument = new Instrument(Core);
                instrument.Name = symbol.ToUpperInvariant();
                instrument.InstrumentType = ValtaLioMisc.TranslateType(fwInstrument.price_precision);
                instrument.Expiry = default(DateTime); 
                instrument.DigitsOverwriteVal = fwInstrument.price_precision;
                instrument.Exchange = Exchanges.Forex;
                instrument.NativeTickSize = fwInstrument.pip;
                // A tick is worth its own size (a point is worth one), so a pip of 0.0001 gives a tick value of 0.0001.
                instrument.PointValue = 1;
                instrument.Currency = ToCurrency(fwInstrument.y_base_currency);
                instrument.DetailSector = null;
                instrument.MainSector = null;
                instrument.Symbol = symbol.ToUpperInvariant();

                if (!string.IsNullOrEmpty(strippedSymbol))
                {
                    // The symbol is mapped to this plug-in's datafeed, for its quotes, history and trading.
                    Core.InstrumentManager.AddInstrumentMapping(instrument, DatafeedManager.MappingsId, symbol.ToUpperInvariant());
                    instrument.Margin = 0;
                    Core.InstrumentManager.SaveInstrument(instrument, null, ChangedInstrumentProperties.All);
                }
                return instrument;
            }
            return null;
        }

        #endregion

        #endregion

        #endregion
        #region Realtime 

        #region Interface-Events

        public event EventHandler<Level1QuoteEventArgs> NewQuote;

        public event EventHandler<DayOHLCVEventArgs> DayOHLCVChanged;
        public event EventHandler<DayOHLCVPartChangedEventArgs> DayOHLCVPartChanged;

        #endregion

        #region quoting
        internal void RaiseNewQuote(PersistentLevel1Quote quote)
        {
            if (NewQuote != null)
                EventDispatcher.Post(() => NewQuote(null, new Level1QuoteEventArgs(quote)));
        }
        #endregion

        #endregion
        
        #region Position Handling

        #region Interface-Events
        
        public event EventHandler<DatafeedPositionEventArgs> PositionChanged;

        internal void RaisePositionChanged(DatafeedPositionEventArgs e)
        {
            // Unlike the other Raise methods, this one fires PositionChanged synchronously on the
            // caller's thread.
            OnNewStreamingData();

            if (PositionChanged != null)
                PositionChanged(this, e);
        }

        #endregion 

        #region Open Position method
        
        public IEnumerable<DatafeedPosition> GetOpenedPositions()
        {

            if (!IsConnected)
                throw new ConnectionLostException();

            var builder = new List<DatafeedPosition>();

            // Positions are read for the fixed id "trader01" only.
            foreach (var o in ValtaLio.get_open_positions("trader01"))
            {
                if (!o.is_valid())
                    continue;

                var trade = ValtaLio.get_trade(o.trade_id);

                // One missing trade aborts the whole listing instead of skipping that position.
                if (!trade.is_valid()) throw new Exception("Unable to obtain referred to trade record. " +
                    "The trade may have been closed already by now");

                var position = new DatafeedPosition();

                position.Account = trade.account_id;
                position.Type = o.is_buy ? PositionType.Long : PositionType.Short;
                position.Quantity = (int)o.quantity;
                // The entry date is the time of this call, not the trade's open time.
                position.LastChangeDateTime = DateTime.Now;
                // The entry price is the mid of the opening quote, for example ask 1.1002 and bid
                // 1.1000 give 1.1001.
                position.Price = new[] { trade.open_quote.ask, trade.open_quote.bid }.Average();
                position.Instrument = FindInstrument(o.instrument_short);

                builder.Add(position);
            }
            return builder;
        }

        #endregion

        
        #region Subscription methods

        public void Subscribe(Instrument instrument)
        {
            AssertConnected();

            ValtaLio.subscribe_to_instrument(instrument.Name, (exception, message) =>
            {
                if (exception != null)
                {
                    PluginLog.LogException(Instance, new ApplicationException(string.Format("Could not subscribe to instrument {0}: {1}",
                        instrument, exception.CauseCode)));
                }
                else
                {
                    instrument.Flag(DatafeedFlags.LevelIIIncomingData);
                }
            },
            (quote, q2, exception, message) =>
            {
                if (exception != null)
                {
                    PluginLog.LogException(Instance, new ApplicationException(string.Format("Datafeed Streaming error{0};{1}",
                        exception.CauseCode, message), exception));
                }
                else if (quote == null || q2 == null)
                {
                    // A quote arriving with either half missing is logged and dropped, and no
                    // quote event is raised.
                    PluginLog.LogException(Instance, new ApplicationException("GOt bondage of data mismatch"));
                }
                else
                {
                    // The last price is the ask and the last size 1.
                    RaiseNewQuote(new PersistentLevel1Quote(instrument, quote.Ask, quote.Bid, quote.Ask,
                        (int)q2.AskSize, (int)q2.BidSize, 1, DateTime.UtcNow));
                }
            });
        }

        public SubscribeType UnSubscribe(Instrument instrument)
        {
            try
            {
                ValtaLio.unsubscribe(instrument.Name);
                instrument.Unflag(DatafeedFlags.LevelIIIncomingData);
                // On success the instrument's incoming-data flag is cleared and no subscription is
                // left; a broker error leaves the flag and the Level 1 subscription.
                return SubscribeType.None;
            }
            catch (FwHost.Exception)
            { return SubscribeType.Level1; }
        }

        #endregion

        #endregion

    }
}
