/*
 * Declares the main trading plugin contract, which is also an ITradingDataProvider. It covers
 * accounts, placing, replacing and cancelling orders, order and execution history, datafeeds,
 * trades, positions and trade states, stop-and-target setups, OCO, ORO and if-done groups, FA
 * accounts and trading keys. Orders, trades and states pass through it as ITradingOrder,
 * ITradingTrade and ITradingTradeState, executions as ExecutionHistory and setups as ITradeSetup.
 * Many calls take a bool that marks a manual action, and events tell listeners about new, changed
 * and removed items.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Plugins.Instruments;
using ValbeZa.Plugins.Orders.ComboStrategy;
using IComboStrategy = ValbeZa.Plugins.Orders.ComboStrategy.IComboStrategy;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Through ITradingDataProvider every implementation also answers GetOpenedTrades, GetTrade,
    /// OpenedOrders and the per-trade states, orders and executions; the GetTradeStates overload
    /// further down adds an account and a date-range filter.
    /// </summary>
    public interface ITradingManager : IPlugin, ITradingDataProvider
    {
        #region Accounts
        IAccounts Accounts { get; }
        IAccount GetAccount(string name);
        IAccount GetAccount(IInstrument instrument);
        /// <summary>
        /// DefaultAccountChanging has its own AccountChangingEventArgs, while DefaultAccountChanged
        /// and AccountChanged share AccountChangedEventArgs.
        /// </summary>
        void SetDefaultAccount(IAccount account);
        bool IsAccountFlat(IAccount account);
        event EventHandler<AccountChangedEventArgs> AccountChanged;
        event EventHandler<AccountChangingEventArgs> DefaultAccountChanging;
        event EventHandler<AccountChangedEventArgs> DefaultAccountChanged;
        #endregion

        #region Orders

        #region Register/Submit/Cancel Orders
        /// <summary>
        /// Register, submit and replace each take the same Order4Place description plus a manual
        /// flag, and each returns an ITradingOrder.
        /// </summary>
        ITradingOrder RegisterOrder(Order4Place order, bool manualSubmit);
        ITradingOrder SubmitOrder(Order4Place order, bool manualSubmit);
        ITradingOrder ReplaceOrder(Order4Place order, bool manualReplace);
        void CancelOrder(ITradingOrder order, bool cancelManualy);
        /// <summary>
        /// This overload adds a force switch; the overload above passes only the manual flag.
        /// </summary>
        void CancelOrder(ITradingOrder order, bool cancelManualy, bool force);
        /// <summary>
        /// CancelAllOrders comes in three scopes: one account, all accounts, or one account and
        /// instrument, and the last takes no manual flag.
        /// </summary>
        void CancelAllOrders(IAccount account, bool cancelManualy);
        void CancelAllOrders(bool cancelManualy);
        void CancelAllOrders(IAccount account, IInstrument instrument);        
        #endregion

        #region Collections all Active, Sorted ASC by LastChange
        /// <summary>
        /// Registered, opened and submitted orders each have a plain list and an Active variant,
        /// and registered and opened orders can also be narrowed to one account and instrument.
        /// </summary>
        IEnumerable<ITradingOrder> RegisteredOrders { get; }
        IEnumerable<ITradingOrder> ActiveRegisteredOrders { get; }
        IEnumerable<ITradingOrder> GetRegisteredOrders(IAccount account, IInstrument instrument);
        /// <summary>
        /// The plain OpenedOrders list is inherited from ITradingDataProvider, so only the active
        /// view and the filtered lookup are declared here.
        /// </summary>
        IEnumerable<ITradingOrder> ActiveOpenedOrders { get; }
        IEnumerable<ITradingOrder> GetOpenedOrders(IAccount account, IInstrument instrument);
        IEnumerable<ITradingOrder> SubmittedOrders { get; }
        IEnumerable<ITradingOrder> ActiveSubmittedOrders { get; }
        #endregion

        #region History Orders

        #region Util on History Orders
        void AssignTimeFrame(IEnumerable<ITradingOrder> orders, ITimeFrame timeFrame);
        void EditOrderParams(ITradingOrder order, OrderChangeParams aParams);
        /// <summary>
        /// Of the order properties these calls set, only IsManuallyConfirmable is also writable on
        /// ITradingOrder itself; HitTrigger, Strategies and IsStopLoss are read-only there, so
        /// changes to them go through these methods.
        /// </summary>
        void SetOrderHitTrigger(ITradingOrder order, TriggerOnPriceType hitTrigger);
        void SetOrderStrategies(ITradingOrder order, string[] strategies);
        void SetOrderIsManuallyConfirmable(ITradingOrder tradingOrder, bool isManuallyConfirmable);
        void SetOrderIsStopLoss(ITradingOrder tradingOrder, bool isStopLoss);
        /// <summary>
        /// ITradingOrder.Commission has no setter, so within this interface commission is changed
        /// through this call.
        /// </summary>
        void AddCommission(ITradingOrder tradingOrder, double commission);
        #endregion

        #region IB SQL limit offset messes up record order when append "order by lastchange"
        /// <summary>
        /// One overload picks orders by a date-range filter type and period, the other by a list of
        /// broker order numbers, and both work within one account.
        /// </summary>
        IEnumerable<ITradingOrder> GetOrders(IAccount account, DateRangeFilterType filterType, DateTime startDt, DateTime endDt);
        IEnumerable<ITradingOrder> GetOrders(IAccount account, IEnumerable<string> orderNumbers);
        /// <summary>
        /// Maps an integer order id, as in ITradingOrder.Id, to the string OrderNumber; the next
        /// call returns the order number for a server-side order id within one account.
        /// </summary>
        string GetOrderNumber(int orderId);
        string GetOrderNumberByServerOrderId(IAccount account, string serverOrderId);
        IInstrument GetOrderInstrument(IAccount account, string orderNumber);
        #endregion

        #endregion

        #endregion

        #region Executions

        #region Get Executions
        /// <summary>
        /// Executions come either for a whole account or for one account and instrument over a date
        /// range, and GetExecutions by order id is inherited from ITradingDataProvider. The
        /// instrument overload takes the concrete Instrument class, not IInstrument.
        /// </summary>
        IEnumerable<ExecutionHistory> GetExecutions(IAccount account, DateTime startDt, DateTime endDt);
        IEnumerable<ExecutionHistory> GetExecutions(IAccount account, Instrument instrument, DateTime startDt, DateTime endDt);
        #endregion

        #region Util on History Executions
        void DeleteExecution(ExecutionHistory execution);
        void DeleteOrder(ITradingOrder order);
        #endregion

        #endregion

        #region Datafeed

        /// <summary>
        /// Open orders are listed here for one IDatafeedOrders, unlike the manager-wide
        /// OpenedOrders and ActiveOpenedOrders.
        /// </summary>
        IEnumerable<ITradingOrder> GetOpenOrders(IDatafeedOrders datafeed);
        bool CanTrade(IInstrument instrument);

        /// <summary>
        /// TradingDatafeedChanging and TradingDatafeedChanged, declared with the order events,
        /// share TradingDatafeedChangedEventArgs.
        /// </summary>
        IEnumerable<IDatafeedOrders> CurrentDatafeeds { get; }
        bool CheckOrdersOnClose { get; set; }
        /// <summary>
        /// Returns nothing; OrderManuallyConfirmableStatusRequested is the event named for such a
        /// request.
        /// </summary>
        void RequestManuallyConfirmableStatus(ITradingOrder order);
        bool RequoteOrder(ITradingOrder tradingOrder);
        bool IsKnownOrder(IAccount account, string orderNumber);

        #endregion

        #region OrdersLog

        IEnumerable<OrdersLogRecord> GetOrdersLog(OrdersLogFilter filter);

        #endregion

        #region Data Queries and Update
        #region Underlying Database Handling

        /// <summary>
        /// Executions and trade states are added together with the ITradingTrade they belong to,
        /// while orders are added alone through AddOrder.
        /// </summary>
        void AddExecution(ITradingExecution execution, ITradingTrade trade);
        void EditExecution(ITradingExecution execution);
        void EditOrder(ITradingOrder order);
        void RenameOrder(ITradingOrder order, string name);
        ITradingOrder GetOrder(int orderId);
        /// <summary>
        /// An order is found either by its integer Id or by a datafeed together with its string
        /// OrderNumber.
        /// </summary>
        ITradingOrder GetOrder(IDatafeed datafeed, string orderNumber);
        void AddOrder(ITradingOrder order);

        void AddTradeState(ITradingTradeState tradeState, ITradingTrade trade);
        #endregion

        #region Plugin Data
        /// <summary>
        /// Two fixed reason strings, one for manual orders and one for closing orders;
        /// GetTradeReason returns a reason for an order name.
        /// </summary>
        string OrderReasonManually { get; }
        string OrderReasonClose { get; }
        string GetTradeReason(string orderName);
        /// <summary>
        /// defPrice defaults to 0 and datafeed defaults to null, so callers may pass only the
        /// instrument and the order direction.
        /// </summary>
        double GetMarketOrderPrice(IInstrument instrument, OrderDirection direction, double defPrice = 0d, IDatafeed datafeed = null);
        /// <summary>
        /// Returns nothing: the margin impact of the combo strategy arrives through the
        /// DatafeedMarginImpactCallback, and silent defaults to false.
        /// </summary>
        void RequestMarginImpact(IComboStrategy4Place strategy, DatafeedMarginImpactCallback callback, bool silent = false);
        #endregion
        #endregion

        #region Order Change Events

        event EventHandler<OrderEventArgs> RegisteredOrderChanged;
        event EventHandler<OrderEventArgs> OrderStateChanged;

        /// <summary>
        /// Triggered on successfuly and unsuccessfuly submission of the order to IB server
        /// </summary>
        event EventHandler<OrderEventArgs> OrderSubmitedToBroker;
        event EventHandler<OrderEventArgs> NewOrder;
        event EventHandler<OrderEventArgs> OrderRemoved;
        event EventHandler<OrderEventArgs> OrderStrategiesChanged;
        event EventHandler<OrderEventArgs> OrderIsManuallyConfirmableChanged;
        event EventHandler<OrderEventArgs> OrderManuallyConfirmableStatusRequested;

        event EventHandler<ExecutionEventArgs> NewExecution;
        event EventHandler<ExecutionEventArgs> ExecutionChanged;
        event EventHandler<ExecutionEventArgs> ExecutionRemoved;
        
        event EventHandler<TradingDatafeedChangedEventArgs> TradingDatafeedChanging;
        event EventHandler<TradingDatafeedChangedEventArgs> TradingDatafeedChanged;

        #endregion

        #region Trades and Positions

        #region Get Actual Positions and Opened Trades
        ITradingPosition GetOpenedPosition(IAccount account, IInstrument instrument);
        ITradingPosition GetOpenedPosition(IInstrument instrument);
        IEnumerable<ITradingPosition> GetOpenedPositions();
        IEnumerable<ITradingPosition> GetOpenedPositions4ActiveAccounts();
        ITradingTrade GetOpenedTrade(IAccount account, IInstrument instrument);
        ITradingTrade GetOpenedTrade(IInstrument instrument);
        IEnumerable<ITradingTrade> GetOpenedTrades4Account(IAccount account);
        IEnumerable<ITradingTrade> GetOpenedTradesForInstrumentAndRelated(IInstrument instrument);
        IEnumerable<ITradingTrade> GetOpenedTrades4ActiveAccounts();
        #endregion

        #region Get Journal Trades
        IEnumerable<ITradingPosition> GetClosedPositions(IAccount account, DateTime startDt, DateTime endDt);

        /// <summary>
        /// The single-trade form returns one collection; the batch form returns a dictionary keyed
        /// by trade id, so one call serves many trades.
        /// </summary>
        ICollection<ExecutionHistory> GetTradeExecutions(int tradeId);

        IDictionary<int, ICollection<ExecutionHistory>> GetTradeExecutions(IEnumerable<int> tradesId);

        /// <summary>
        /// Runs as a Task; limit defaults to int.MaxValue, so a caller that leaves it out sets no
        /// practical cap on the number of trades returned.
        /// </summary>
        Task<IEnumerable<ITradingTrade>> GetTradesAsync(IAccount account, DateRangeFilterType filterType, DateTime startDt, DateTime endDt, int limit = int.MaxValue);
        #endregion

        #region Get Closing Trades Orders (including OCO orders)
        bool IsTradeClosing(ITradingTrade trade, out ITradingOrder tradeClosingOrder);
        #endregion

        #region Changing Trades By User Interaction
        /// <summary>
        /// CloseTrade takes the manual flag, but the flatten calls below take none; they range from
        /// one trade to one account, or to one account and instrument, and FlatPositions works on
        /// positions instead of trades.
        /// </summary>
        void CloseTrade(ITradingTrade trade, bool bManualy);
        void FlatTrade(ITradingTrade trade);
        void FlatTrades(IAccount account);
        void FlatTrades(IAccount account, Instrument instrument);
        void FlatPositions(IAccount account, Instrument instrument);
        #endregion

        #region Change Trade Values Without ValbeZa
        /// <summary>
        /// Flat takes the account together with an IInstrument, unlike FlatTrades and FlatPositions
        /// above, which take the concrete Instrument; FlatAll takes no scope at all.
        /// </summary>
        void Flat(IAccount account, IInstrument instrument);
        void FlatAll();
        #endregion

        #region Params
        void EditTradeParams(ITradingTrade trade, TradeChangeParams aParams);
        void EditTradeStatesUrl(ITradingTrade trade, string url);
        /// <summary>
        /// The comment moves as a byte array here, while ITradingTrade exposes Comment as an RTF
        /// string together with CommentPreview.
        /// </summary>
        byte[] GetTradeComment(ITradingTrade trade);
        void SetTradeComment(ITradingTrade trade, byte[] data);
        void SetTradeExpiration(ITradingTrade trade, DateTime expiration);

        #endregion

        #region Working with Trade States

        IEnumerable<ITradingTradeState> GetOpenedTradeStates(IAccount account);

        /// <summary>
        /// Gets trade states list builded from cached trade states. No data queries on the dataprovider level
        /// </summary>
        /// <param name="filterType"></param>
        /// <param name="startDt"></param>
        /// <param name="endDt"></param>
        /// <returns></returns>
        IEnumerable<ITradingTradeState> GetTradeStates(
            IAccount account, DateRangeFilterType filterType, DateTime startDt, DateTime endDt);

        /// <summary>
        /// Builds trade states list from database records.
        /// 
        /// This way is cared to be used only in Datafeed Provider, Position Manager and Performance Manager which are properly coded to work with monitoring
        /// 
        /// The general approach is to build trade states list from FOUNDATION.TradeState table and to build trades state stats (bar indexes,OHLC) must be implemented our framwork indicator-alike way with plugin loading. 
        /// 
        /// That is, don't care about points made be prestent and past trade, but simply analyse prestent opportunity based om complete bar history, using Bar1.Close (for calculating opened trades P/L), bar object pointing on the trade entry bar and all bars from open to forward using custom bar count (<-> MFE and MAE)).
        /// 
        /// BE SERIUOS: TradeState DB records do NOT support MAE and MFE!
        /// </summary>
        /// <param name="account"></param>
        /// <param name="startDt"></param>
        /// <param name="endDt"></param>
        IEnumerable<TradeWithStates> GetTradeStatesWithTrade(IAccount account, DateTime startDt, DateTime endDt);

        /// <summary>
        /// Unlike GetTradeStatesWithTrade, it returns nothing and takes all its criteria in a
        /// single TradeStateQueryParams object.
        /// </summary>
        void ReadTradeStatesWithTrade(TradeStateQueryParams queryParams);

        #endregion
        #endregion

        #region Trades and Stop Targets

        #region Stop Targets
        void AddChangeTradeSetup(TradeSetupParams tradeSetupParams);
        /// <summary>
        /// Setups are looked up by trade id and order id: either all of them as a list, or the
        /// single one for a given time.
        /// </summary>
        List<ITradeSetup> GetTradeSetupsByTrade(int tradeId, int orderId);
        ITradeSetup GetTradeSetupByTradeAndTime(int tradeId, int orderId, DateTime time);
        #endregion

        #region TargetList
        List<ITradeSetup> GetTradeSetups(IAccount account, IInstrument instrument, DateTime startDt, DateTime endDt);
        #endregion

        #endregion

        #region Send Trades and Manage UserInterface Windows
        /// <summary>
        /// [Post-IBExcp obsoleted]
        /// Process keys pressed to support FAST Trading Shortcuts
        /// </summary>
        /// <param name="keys">keys pressed</param>
        /// <param name="instrument">current instrument</param>
        /// <param name="timeFrame">current timeframe</param>
        /// <param name="quantity">quantity specify at <see cref="P:ValbeZa.UserInterface.Controls.ConfirmationForm.Quantity"/> </param>
        /// <returns></returns>
        bool ProcessTradingKeys(Keys keys, IInstrument instrument, ITimeFrame timeFrame, int quantity = 0);

        /// <summary>
        /// [Post-IBExcp obsoleted]
        /// Process keys by a tradingAction(key) to support FAST Trading Shortcuts
        /// </summary>
        /// <param name="keys">keys pressed</param>
        /// <param name="instrument">current instrument</param>
        /// <param name="timeFrame">current timeframe</param>
        /// <param name="quantity">quantity specify at <see cref="P:ValbeZa.UserInterface.Controls.ConfirmationForm.Quantity"/> </param>
        /// <returns></returns>
        bool ProcessTradingActions(TradingActions action, IInstrument instrument, ITimeFrame timeFrame, int quantity = 0);

        void ShowEditTradeDialog(ITradingTrade trade);
        void ShowEditTradeDialog(ITradingOrder order);
        #endregion

        void DeleteTrade(ITradingTrade trade);
        void DeleteTradeState(ITradingTradeState tradeState);
        void EditTrade(ITradingTrade trade);
        /// <summary>
        /// updateProfitLoss defaults to true; passing false asks for the state to be saved without
        /// the profit-and-loss update the flag names.
        /// </summary>
        void EditTradeState(ITradingTradeState tradeState, bool updateProfitLoss = true);
        event EventHandler<PositionEventArgs> PositionChanged;
        event EventHandler<PositionEventArgs> PositionClosed;
        event EventHandler<PositionEventArgs> NewPosition;
        event EventHandler<TradeEventArgs> TradeProfitLostChanged;
        event EventHandler<TradeEventArgs> TradeChanged;
        event EventHandler<TradeEventArgs> TradeClosed;
        event EventHandler<TradeEventArgs> NewTrade;
        event EventHandler<TradeEventArgs> TradeRemoved;
        event EventHandler<TradeEventArgs> TradeCommentChanged;
        event EventHandler<TradingTradeStateEventArgs> TradeState;
        event EventHandler<TradingTradeStateEventArgs> TradeStateRemoved;
        event EventHandler<PositionExecutionEventArgs> PositionExecution;
        event EventHandler<TradeExecutionEventArgs> TradeExecution;
        /// <summary>
        /// Returns void, so callers get no task to await; ITradingTradeState exposes
        /// NeedsUpdateStatistic and a Statistics object whose IsValid and LastUpdateFromHistory
        /// describe how current it is.
        /// </summary>
        void AsyncUpdateStatistic(IEnumerable<ITradingTradeState> tradeStates);

        #region Groups

        /// <summary>
        /// An OCO group can hold orders, an order with a price alert, or two price alerts, and
        /// ITradingOrder reports its group through OCOGroup.
        /// </summary>
        void CreateOCOGroup(IEnumerable<ITradingOrder> orders);
        void CreateOCOGroup(ITradingOrder order, IPriceAlert priceAlert);
        void CreateOCOGroup(IPriceAlert priceAlert1, IPriceAlert priceAlert2);
        void RemoveOrdersFromOCOGroup(IEnumerable<ITradingOrder> orders);
        void RemovePriceAlertFromOCOGroup(ITradingOrder order, IPriceAlert priceAlert);
        void RemovePriceAlertFromOCOGroup(IPriceAlert priceAlert1, IPriceAlert priceAlert2);
        void RemoveOCOGroup(IOCOGroup ocoGroup);

        /// <summary>
        /// ORO groups take orders only and have no price-alert overloads.
        /// </summary>
        void CreateOROGroup(IEnumerable<ITradingOrder> orders);
        void RemoveOrdersFromOROGroup(IEnumerable<ITradingOrder> orders);
        void RemoveOROGroup(IOROGroup group);

        /// <summary>
        /// If-done groups take orders, or an order with a price alert, and each group type can lose
        /// single members or be removed whole.
        /// </summary>
        void CreateIfDoneGroup(IEnumerable<ITradingOrder> orders);
        void CreateIfDoneGroup(ITradingOrder order, IPriceAlert priceAlert);
        void RemoveOrdersFromIfDoneGroup(IEnumerable<ITradingOrder> orders);
        void RemovePriceAlertFromIfDoneGroup(ITradingOrder order, IPriceAlert priceAlert);
        void RemoveIfDoneGroup(IIfDoneGroup ifDoneGroup);

        void SubmitComboStrategy(IComboStrategy4Place strategy, bool manualSubmit);
        /// <summary>
        /// Both calls take only the price alert, so the manager has to find the orders and groups
        /// that involve it.
        /// </summary>
        void ActivateOrdersForAlert(IPriceAlert priceAlert);
        void RemovePriceAlertFromGroups(IPriceAlert priceAlert);

        event EventHandler<OrdersGroupChangedEventArgs> OrdersGroupChanged;
        #endregion

        #region FA
        /// <summary>
        /// GetFAProfiles lists profile names for one account and SetFAProfile applies one by name;
        /// ITradingOrder and ITradingTrade each expose an FAProfile string, and FAAvailable carries
        /// no event data.
        /// </summary>
        bool IsFAAccount(IAccount account);
        IEnumerable<string> GetFAProfiles(IAccount account);
        void SetFAProfile(IAccount account, string profile);
        event EventHandler FAAvailable;
        event EventHandler<AccountChangedEventArgs> FAProfileChanged;
        #endregion

        #region Keyboard

        string KeyboardCategoryName { get; }
        int TradingKeyboardCategory { get; set; }

        bool ProcessDialogKey(Keys keyData, int keyboardCategory);
        #endregion

        #region Trading Data

        bool HasTradingData(IInstrument instrument);

        /// <summary>
        /// Decimals that profits and losses are rounded to.
        /// </summary>
        int DefaultDecimals { get; }
        #endregion
    }
}
