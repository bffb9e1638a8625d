using System;
using ValbeZa.Plugins.Orders.ComboStrategy;
using Newtonsoft.Json;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Event args to notify the change of an order
    /// </summary>
    public class OrderEventArgs : EventArgs
    {
        /// <summary>
        /// The changed order
        /// </summary>
        public readonly ITradingOrder Order;

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderEventArgs"/> class.
        /// </summary>
        /// <param name="order">The order.</param>
        public OrderEventArgs(ITradingOrder order)
        {
            Order = order;
        }
    }

    /// <summary>
    /// Event args of event ExecutionAdded
    /// </summary>
    public class ExecutionEventArgs : EventArgs
    {
        /// <summary>
        /// The execution added
        /// </summary>
        public readonly ITradingExecution Execution;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExecutionEventArgs"/> class.
        /// </summary>
        /// <param name="execution">The execution.</param>
        public ExecutionEventArgs(ITradingExecution execution)
        {
            Execution = execution;
        }
    }

    /// <summary>
    /// Event args of event PositionExecutionAdded ExecutionRemoved
    /// </summary>
    public class PositionExecutionEventArgs : EventArgs
    {
        /// <summary>
        /// The execution added/removed
        /// </summary>
        public readonly ITradingExecution Execution;

        /// <summary>
        /// The the position which the execution was added/removed
        /// </summary>
        public readonly ITradingPosition Position;

        /// <summary>
        /// Initializes a new instance of the <see cref="PositionExecutionEventArgs"/> class.
        /// </summary>
        /// <param name="execution">The execution.</param>
        /// <param name="position">The position.</param>
        public PositionExecutionEventArgs(ITradingExecution execution, ITradingPosition position)
        {
            Execution = execution;
            Position = position;
        }
    }
    
    /// <summary>
    /// Event args of event TradeExecutionAdded and TradeExecutionRemoved
    /// </summary>
    public class TradeExecutionEventArgs : EventArgs
    {
        /// <summary>
        /// The execution added/removed
        /// </summary>
        public readonly ITradingExecution Execution;

        /// <summary>
        /// The the trade which the execution was added/removed
        /// </summary>
        public readonly ITradingTrade Trade;

        /// <summary>
        /// Initializes a new instance of the <see cref="TradeExecutionEventArgs"/> class.
        /// </summary>
        /// <param name="execution">The execution.</param>
        /// <param name="trade">The trade.</param>
        public TradeExecutionEventArgs(ITradingExecution execution, ITradingTrade trade)
        {
            Execution = execution;
            Trade = trade;
        }
    }

    /// <summary>
    /// Raw order update as sent by the datafeed. Fields are public and mutable, with no validation;
    /// default numeric values are indistinguishable from a real zero.
    /// </summary>
    public class OrderChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The order number
        /// </summary>
        public string OrderNumber;
        /// <summary>
        /// The new order number
        /// </summary>
        public string NewOrderNumber;
        /// <summary>
        /// The execution identifier
        /// </summary>
        public string ExecutionId;
        /// <summary>
        /// The last change
        /// </summary>
        public DateTime LastChange;
        /// <summary>
        /// The order state
        /// </summary>
        public OrderState OrderState;
        /// <summary>
        /// The price
        /// </summary>
        public double Price;
        /// <summary>
        /// The stop price
        /// </summary>
        public double StopPrice;
        /// <summary>
        /// The quantity
        /// </summary>
        public int Quantity;
        /// <summary>
        /// The type
        /// </summary>
        public OrderType OrderType;
        /// <summary>
        /// The datafeed message (reject message)
        /// </summary>
        public string DatafeedMessage;
        /// <summary>
        /// The datafeed data (meaning internal hints of the datafeed)
        /// </summary>
        public string DatafeedData;
        /// <summary>
        /// The reject reason
        /// </summary>
        public OrderRejectReason RejectReason;
        /// <summary>
        /// The filled price
        /// </summary>
        public double FilledPrice;
        /// <summary>
        /// The filled quantity
        /// </summary>
        public int FilledQuantity;
        /// <summary>
        /// Whether given FilledQuantity was accumulated by datafeed (then bridge should not accumulate it again)
        /// </summary>
        public bool IsAccumulatedFilledQuantity = false;

        /// <summary>
        /// The commission
        /// </summary>
        public double Commission;
        /// <summary>
        /// Indicates whether this order was recovered from persistence.
        /// </summary>
        public bool IsRecovered;
        /// <summary>
        /// normal regular trading hor of exchange trading
        /// </summary>
        public bool? IsOutOfRth;
        /// <summary>
        /// The swap for a leverage product
        /// </summary>
        public double Swap;

        /// <summary>
        /// The combo strategy of an order an instrument was created with
        /// </summary>
        public IComboStrategy ComboStrategy;

        public OrderChangedEventArgs()
        {
        }

        /// <summary>
        /// The update of an order (its original order aside) to the given state: its number, state, prices,
        /// quantities and the datafeed's message and data.
        /// </summary>
        public OrderChangedEventArgs(ITradingOrder order, ITradingOrder originalOrder, TradingOrderState state)
        {
            OrderNumber = order.OrderNumber ?? originalOrder?.OrderNumber;
            LastChange = DateTime.Now;
            OrderState = state.State;
            Price = state.Price;
            StopPrice = state.StopPrice;
            Quantity = state.Quantity;
            OrderType = order.Type;
            DatafeedMessage = state.DatafeedMessage;
            DatafeedData = state.DatafeedData;
            FilledPrice = state.AvgFillPrice;
            FilledQuantity = state.FilledQuantity;
        }
    }
}
