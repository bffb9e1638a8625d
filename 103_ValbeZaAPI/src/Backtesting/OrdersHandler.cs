/*
 * Holds the per-instrument order state for a backtest. A dictionary maps each instrument to an
 * insertion-ordered collection of order entries keyed by string, and a counter supplies order ids.
 * Each entry wraps a TradingOrderState with Triggered and Filled flags. The type exposes events
 * for new orders, order changes and ignored trades, and members for submitting, replacing and
 * cancelling orders and for processing Level 1 quotes and bar updates. The owning backtester is
 * set through the Backtester property.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Backtesting;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.API.Backtesting
{
    internal sealed class OrdersHandler
    {
        /// <summary>
        /// One ordered order collection for each instrument, so matching for one instrument never
        /// sees another instrument's orders.
        /// </summary>
        private readonly Dictionary<IInstrument, Orders> _instrumentOrders;
        /// <summary>
        /// Source of ids for new orders; a long keeps the counter from overflowing within any
        /// realistic run.
        /// </summary>
        private long _nextOrderId;

        public event EventHandler<DatafeedOrderEventArgs> NewOrder;
        public event EventHandler<OrderChangedEventArgs> OrderChanged;

        public IBacktester Backtester
        { get; set; }

        private IInstrument Instrument
        { get; set; }

        private Bar CurrentBar
        { get; set; }

        /// <summary>
        /// Kept next to CurrentBar so that logic working on a bar update can compare it with the
        /// bar before it.
        /// </summary>
        private Bar PreviousBar
        { get; set; }

        public void Clear()
        { }

        public void SubmitOrder(ITradingOrder order)
        { }

        public void ReplaceOrder(ITradingOrder order)
        { }

        public void CancelOrder(ITradingOrder order)
        { }

        private void CancelBasedOrders(TradingOrderState order)
        { }

        public void CancelAllOrders(IAccount account)
        { }

        private IEnumerable<TradingOrderState> GetActiveStopOrders()
        {
            return null;
        }

        private IEnumerable<TradingOrderState> GetActiveStopOrders(IInstrument instrument)
        {
            return null;
        }

        private void ChangeOrder(TradingOrderState order, OrderState orderState)
        { }

        private void ChangeOrder(TradingOrderState order, OrderState orderState, string remark)
        { }

        private void OnOrderChanged(OrderChangedEventArgs e)
        { }

        private double OrderPrice(int quantity, double price)
        {
            return 0;
        }

        public void ProcessNewLevel1Quote(Level1Quote level1Quote)
        { }

        /// <summary>
        /// Declared separately from the order events, as a TradeEventArgs event.
        /// </summary>
        public event EventHandler<TradeEventArgs> IgnoreTrade;

        public void ProcessBarUpdate(IInstrument instrument, Bar bar, Bar prevBar)
        { }

        private void MatchOrders(Orders items)
        { }

        private bool FillSimulatedStopLimit(OrderEntry order)
        {
            return true;
        }

        private bool FillSimulatedStopMarket(TradingOrderState order)
        {
            return true;
        }

        private bool FillSimulatedMarketOpen(TradingOrderState order)
        {
            return true;
        }

        private bool FillMarketOrder(Orders items, ITradingTrade trade, bool open)
        {
            return true;
        }

        private bool FillSimulatedLimitMarketOpen(Orders items, ITradingTrade trade)
        {
            return true;
        }

        private bool FillLimitOrder(Orders items, ITradingTrade trade)
        {
            return true;
        }

        private bool FillLimitOrder(ITradingTrade trade, TradingOrderState order, TradingOrderState parentOrder,
                                    Orders items)
        {
            return true;
        }

        private bool FillStopOrder(ITradingTrade trade, TradingOrderState order, TradingOrderState parentOrder,
                                   Orders items)
        {
            return true;
        }

        private void BeginFill(TradingOrderState order, double price)
        { }

        private void FillOrder(ITradingTrade trade, TradingOrderState order)
        { }

        /// <summary>
        /// Wraps an order with flags that record, per entry, whether it has triggered and whether
        /// it has filled.
        /// </summary>
        private class OrderEntry
        {
            public TradingOrderState Order;
            public bool Triggered;
            public bool Filled;

            public OrderEntry(TradingOrderState order)
            { }
        }

        /// <summary>
        /// Keeps entries keyed by string in the order they were added.
        /// </summary>
        private class Orders : OrderedDictionary<string, OrderEntry>
        {
        }
    }
}
