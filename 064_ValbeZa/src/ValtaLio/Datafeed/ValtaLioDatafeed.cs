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
#if UNRESOLVED_API
    sealed partial class ValtaLioDatafeed : DatafeedBase, IDatafeedLevel1, IDatafeedHistory, IDatafeedOrders, IDatafeedPositions
#else
    sealed partial class ValtaLioDatafeed : DatafeedBase, IDatafeedHistory, IDatafeedLevel1
#endif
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



#if UNRESOLVED_API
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
            if (order is IOrderLimit)
            {
                var lmt = (IOrderLimit)order;
                request.LimitRate = lmt.LimitPrice;
            }
            else if (order is IOrderStop)
            {
                var stp = (IOrderStop)order;
                request.StopRate = stp.StopPrice;
            }

            if (order.Type == OrderType.Stop || order.Type == OrderType.Limit)
            {
                request.ExpirationTime = order.GoodTill;
            }
            else
            {
                // Non-limit and non-stop orders are given an expiry 100 months from now, for
                // example a submission made now expires about 8 years and 4 months later.
                request.ExpirationTime = DateTime.UtcNow;
                request.ExpirationTime = request.ExpirationTime.Value.AddMonths(100);
            }

            // The first supported special id that prefixes Custom1 wins; a null Custom1 throws
            // here.
            foreach (var sid in ValtaLioMisc.FXCM_SUPPORTED_SPECIAL_IDS_N)
            {
                if (order.Custom1.StartsWith(sid, StringComparison.OrdinalIgnoreCase))
                {
                    request.SpecialId = sid;
                    break;
                }
            }

            request.Type = ToValtaLioOrderType(order.Type);
            request.IsBuy = (order.Direction == OrderDirection.Buy);
            // The cast truncates the quantity, so 1.9 is sent as 1.
            request.Quantity = ((int)order.Quantity);
            request.Instrument = FindInstrument(order.Instrument.Name);

            
            if (!order.Account.IsSimAccount)
                request.AccountId = (order.Account).ID; 
            else
            {
                // Orders on a simulation account are routed to the first simulation account,
                // whichever one placed them.
                var t = TraderWorkstation.Instance.SimulationAccounts.Value;
                if (!t.Any())
                    throw new Exception("Could not find any SIM accounts");
                request.AccountId = t.First().ID;
            }

            string id = null;
            try
            {
                if (order.Side == OrderSide.Sell)
                {
                    // For the sell side the direction is flipped before calling sell, so a Buy
                    // with side Sell is sent with IsBuy false.
                    request.IsBuy = !request.IsBuy;
                    id = ValtaLio.sell(request).order_id;
                }
                else
                    id = ValtaLio.buy(request).order_id;
                order.OriginalId = id;
                order.BrokerState = OrderState.Open.ToString();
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

            if (order is IOrderLimit)
            {
                var lmt = (IOrderLimit)order;
                limit = lmt.LimitPrice;
            }
            else if (order is IOrderStop)
            {
                var stp = (IOrderStop)order;
                stop = stp.StopPrice;
            }

            foreach (var sid in ValtaLioMisc.FXCM_SUPPORTED_SPECIAL_IDS_N)
            {
                if (order.Custom1.StartsWith(sid, StringComparison.OrdinalIgnoreCase))
                {
                    // This overwrites the order's own Id with the matched special id, and that
                    // value is what gets sent as OrderId.
                    order.Id = sid;
                    break;
                }
            }
            try
            {
                ValtaLio.change_order(new ValtaLioService.UpdateOrderRequest
                {
                    OrderId = order.Id,
                    Limit = limit,
                    Stop = stop,
                    DateDue = order.GoodTill
                });

                order.BrokerState = OrderState.Open.ToString();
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
            foreach (var sid in ValtaLioMisc.FXCM_SUPPORTED_SPECIAL_IDS_N)
            {
                if (order.Custom1.StartsWith(sid, StringComparison.OrdinalIgnoreCase))
                {
                    // This uses the same Id overwrite as ReplaceOrder, so a matched special id is
                    // what gets cancelled.
                    order.Id = sid;
                    break;
                }
            }
            try
            {
                var response = ValtaLio.cancel_order(order.Id);
                order.BrokerState = OrderState.Cancelled.ToString();
            }
            catch (FwHost.Exception e)
            {
                Instance.LogException(new ApplicationException(string.Format("Could not cancel order {0}: {1}",
                    order.Id, e.CauseCode)));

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

            // Order ids are taken from every account, not filtered by the given one.
            string[] wriths = ValtaLio.get_orders().Select(a => a.order_id).ToArray();
            try
            {
                ValtaLio.batch(wriths, account.ID);
                // A cancel event is raised per id only after the whole batch call succeeds, so
                // nothing is raised if it throws.
                foreach (var id in wriths)
                {
                    DatafeedOrderEventArgs order_submission = new DatafeedOrderEventArgs();
                    order_submission.Account = new DatafeedAccount() { ID = account.ID };
                    order_submission.Order = new DatafeedOrder() { Id = id };
                    

                    var a = new OrderChangedEventArgs
                    {
                        Id = id,
                        Last = new DatafeedOrderEventArgs
                        {
                            OrderEventType = DatafeedOrderEventType.Canceled,
                            Order = order_submission.Order
                        },
                        State = OrderState.Cancelled.ToString()
                    };
                    RaiseOrderChanged(a);
                }

            }
            catch (FwHost.Exception ex)
            {
                Instance.LogException(new ApplicationException(string.Format("Could not cancel order {0}: {1}",
                    account.ID, ex.CauseCode)));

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
                    ID = account.account_id,
                    Balance = account.balance,
                    UsedMargin = account.used_margin,
                    FreeMargin = account.usable_margin,
                    Currency = account.y_base_currency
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
            var sametime = ValtaLio.get_orders().Where(a => a.account_id == account.ID);
            List<RecoveredOrder> hysterease = new List<RecoveredOrder>();
            foreach (var order in sametime)
            {
                hysterease.Add(new RecoveredOrder(account, order.date_time_in_force)
                {
                    Instrument = FindInstrument(order.instrument.symbol),
                    Direction = (order.side.Equals("buy", StringComparison.OrdinalIgnoreCase) ? OrderDirection.Buy : OrderDirection.Sell),
                    Type = ToOrderType(order.type),
                    Status = OrderState.Open.ToString(),
                    Quantity = Convert.ToInt64(order.quantity),
                    Custom1 = order.order_id,
                    LastTradeUpdate = order.last_update,
                    Id = order.order_id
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

        public IInstrument FindInstrument(string symbol)
        {
            string strippedSymbol = ValtaLioMisc.StripOutSymbol(symbol.ToUpper());
            // The lookup uses the raw symbol, not the stripped one; the stripped form only decides
            // below whether to register the instrument.
            var result = ValtaLio.get_instrument(symbol);
            
            if (result != null)
            {
                var fwInstrument = result;
                Instrument instrument = new Instrument();
                instrument.Name = symbol.ToUpperInvariant();
                instrument.Type = ValtaLioMisc.TranslateType(fwInstrument.price_precision);
                instrument.Expiration = null; 
                instrument.VarPointValue = 0;
                instrument.PriceDecimals = fwInstrument.price_precision;
                instrument.MarketTimeZone = ValbeZa.Helper.TimeZoneHelper.EasternTimeZone;
                instrument.ExchangeName = "FXCM";
                instrument.TickSize = fwInstrument.pip;
                // Tick value equals the pip size, so a pip of 0.0001 gives a tick value of 0.0001.
                instrument.TickValue = instrument.TickSize;
                instrument.Currency = fwInstrument.y_base_currency;
                instrument.Industry = null;
                instrument.Sector = null;
                instrument.IsLevel2Supported = false;
                instrument.TradingHours = "Globex";
                instrument.BaseSymbol = symbol.ToUpperInvariant();
                instrument.LastTradingDate = new DateTime?();

                if (!string.IsNullOrEmpty(strippedSymbol))
                {
                    // Single throws unless exactly one data provider carries this plugin's name.
                    instrument.DefaultDataProvider = DataProvider.GetDataProviders().Single(o => o.Name.Equals(Name, StringComparison.InvariantCultureIgnoreCase));
                    instrument.SetProvidersTradingProvider(Name, false, false);
                    instrument.SetProvidersHistoricalProvider(Name, false, false);
                    instrument.MarginPerContract = 0;
                    instrument.UpdateOrInsert(true);
                }
                return instrument;
            }
            return null;
        }

        #endregion

        #endregion

        #endregion
#endif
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
        
#if UNRESOLVED_API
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

                position.Account = new DatafeedAccount() { ID = trade.account_id };
                position.ID = trade.trade_id;
                position.Direction = o.is_buy ? OrderDirection.Buy : OrderDirection.Sell;
                position.Quantity = (int)o.quantity;
                // The entry date is the time of this call, not the trade's open time.
                position.EntryDate = DateTime.Now;
                // The entry price is the mid of the opening quote, for example ask 1.1002 and bid
                // 1.1000 give 1.1001.
                position.EntryPrice = new[] { trade.open_quote.ask, trade.open_quote.bid }.Average();
                position.Instrument = FindInstrument(o.instrument_short);

                builder.Add(position);
            }
            return builder;
        }

        #endregion

        #endregion // Position Handling: the subscriptions below stand outside it, as the #if blocks need

#endif
        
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


    }
}
