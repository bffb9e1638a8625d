using System;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Orders;

namespace ValbeZa.API
{
    /// <summary>
    /// A strategy's view of one of its orders: the order the strategy's trading manager placed, read as it is now;
    /// cancelling and replacing go back to that trading manager (also an escort's view of the order it placed).
    /// </summary>
    public sealed class StrategyOrder : IOrder
    {
        private readonly Func<ITradingManager> _tradingManager;
        private readonly StrategyBase _strategy;

        internal StrategyOrder(StrategyBase strategy, ITradingOrder tradingOrder) : this(() => strategy.TradingManager, tradingOrder)
        {
            _strategy = strategy;
        }

        public StrategyOrder(Func<ITradingManager> tradingManager, ITradingOrder tradingOrder)
        {
            _tradingManager = tradingManager;
            TradingOrder = tradingOrder;
            EntryName = tradingOrder.FromEntrySignal;
        }

        public ITradingOrder TradingOrder { get; private set; }

        public int OrderId => TradingOrder.Id;
        public string Token => TradingOrder.OrderNumber;
        public OrderDirection Direction => TradingOrder.OrderDirection;
        public double AveragePrice => TradingOrder.AvgFillPrice;
        public int FilledQuantity => TradingOrder.FilledQuantity;
        public string EntryName { get; set; }
        public IInstrument Instrument => TradingOrder.Instrument;
        public ITimeFrame TimeFrame => TradingOrder.TimeFrame;
        public double LimitPrice => TradingOrder.Price;
        public bool LiveUntilCancelled => TradingOrder.Tif == TimeInForce.Gtc;
        public string Name { get; set; }
        public OrderState OrderState => TradingOrder.State;
        public OrderType OrderType => TradingOrder.Type;
        public int Quantity => TradingOrder.Quantity;
        public double StopPrice => TradingOrder.StopPrice;
        public double Price => TradingOrder.Type == OrderType.Stop ? TradingOrder.StopPrice : TradingOrder.Price;
        public DateTime Timestamp => TradingOrder.LastChange;
        public TimeInForce TimeInForce => TradingOrder.Tif;
        public OrderMode OrderMode => TradingOrder.Mode;
        public bool IsProposalOrder => TradingOrder.IsProposal;
        public bool IsReplaceable => TradingOrder.IsOrderReplaceable;
        public bool IsWorkingReplaceable => TradingOrder.IsOrderWorkingReplaceable;
        public bool IsOpened => TradingOrder.IsOrderOpened;
        public bool IsClosed => TradingOrder.IsOrderClosed;
        public bool IsManuallyConfirmable { get; set; }
        public bool IsAutoFlattened { get; set; }
        public bool TouchInOrderUpdate { get; set; }
        public bool IsStopLoss { get; set; }
        public string[] Strategies { get; set; }
        public IOrdersOCOGroup OCOGroup => TradingOrder.OCOGroup == null ? null : new ValbeZaOrdersesOcoGroup(TradingOrder.OCOGroup, _strategy);
        public IOrdersOROGroup OROGroup => TradingOrder.OROGroup == null ? null : new ValbeZaOrdersesOroGroup(TradingOrder.OROGroup, _strategy);
        public IOrdersIfDoneGroup IfDoneGroup => TradingOrder.IfDoneGroup == null ? null : new ValbeZaOrdersesIfDoneGroup(TradingOrder.IfDoneGroup, _strategy);

        public void ConfirmOrder()
        {
            ConfirmOrder(false);
        }

        public void ConfirmOrder(bool forceSubmit)
        {
            if (TradingOrder.IsPending)
                TradingOrder = _tradingManager().SubmitOrder(new Order4Place(TradingOrder), false) ?? TradingOrder;
        }

        public void CancelOrder()
        {
            _tradingManager().CancelOrder(TradingOrder, false);
        }

        public void ReplaceOrder(OrderMode om) => Replace(TradingOrder.Price, TradingOrder.StopPrice, TradingOrder.Quantity, TradingOrder.Type, Name);
        public void ReplaceOrder(int quantity) => Replace(TradingOrder.Price, TradingOrder.StopPrice, quantity, TradingOrder.Type, Name);
        public void ReplaceOrder(double price, int quantity) => Replace(TradingOrder.Type == OrderType.Stop ? TradingOrder.Price : price, TradingOrder.Type == OrderType.Stop ? price : TradingOrder.StopPrice, quantity, TradingOrder.Type, Name);
        public void ReplaceOrder(double price, int quantity, string name) => Replace(price, TradingOrder.StopPrice, quantity, TradingOrder.Type, name);
        public void ReplaceOrder(double price, double stopPrice, int quantity) => Replace(price, stopPrice, quantity, TradingOrder.Type, Name);
        public void ReplaceOrder(double price, double stopPrice, int quantity, string name) => Replace(price, stopPrice, quantity, TradingOrder.Type, name);
        public void ReplaceOrder(double price, double stopPrice, int quantity, OrderType orderType) => Replace(price, stopPrice, quantity, orderType, Name);
        public void ReplaceOrder(double price, double stopPrice, int quantity, OrderType orderType, OrderMode om) => Replace(price, stopPrice, quantity, orderType, Name);
        public void ReplaceOrder(double price, double stopPrice, int quantity, OrderType orderType, string name) => Replace(price, stopPrice, quantity, orderType, name);

        private void Replace(double price, double stopPrice, int quantity, OrderType orderType, string name)
        {
            var order = new Order4Place(TradingOrder) { Price = price, StopPrice = stopPrice, Quantity = quantity, Type = orderType, Name = name };
            TradingOrder = _tradingManager().ReplaceOrder(order, false) ?? TradingOrder;
        }

        public ITradingOrder AddWarning(OrderWarning warning)
        {
            TradingOrder.AddWarning(warning);
            return TradingOrder;
        }

        public ITradingOrder ClearWarnings()
        {
            TradingOrder.ClearWarnings();
            return TradingOrder;
        }
    }
}
