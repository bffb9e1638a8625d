// Stand-in for the trading vendor's .NET API (TradingTechnologies.TTAPI), not served by any package
// registry: orders, fills and the trade subscriptions the wrapper program (104) calls. No trading
// server stands behind it: the books stay empty, and an order sent is rejected.
using System;
using System.Collections.Generic;

namespace TradingTechnologies.TTAPI
{
    public enum OrderType
    {
        B,
        C,
        L,
        M,
        Q,
        T,
        X
    }

    public enum TimeInForceCode
    {
        Day,
        GoodTilCanceled,
        GoodThroughSpecificDay,
        Immediate
    }

    public class TimeInForce
    {
        public TimeInForce(TimeInForceCode code) : this(code, DateTime.MinValue)
        {
        }

        public TimeInForce(TimeInForceCode code, DateTime date)
        {
            Code = code;
            Date = date;
        }

        public TimeInForceCode Code { get; }
        public DateTime Date { get; }
    }
}

namespace TradingTechnologies.TTAPI.Tradebook
{
    public enum OrderStatus
    {
        Sent,
        Submitted,
        Active,
        PendingUpdate,
        PendingDelete,
        Filled,
        Complete,
        Inactive,
        Rejected,
        Suspended
    }

    public enum OrderModifiers
    {
        None,
        Stop
    }

    public enum BuySell
    {
        Buy,
        Sell
    }

    public enum FillType
    {
        Full,
        Partial
    }

    public enum OrderAction
    {
        Add,
        Change
    }

    public class OrderProfileBase
    {
        public OrderAction Action { get; set; }
        public BuySell BuySell { get; set; }
        public OrderType OrderType { get; set; }
        public OrderModifiers Modifiers { get; set; }
        public Price LimitPrice { get; set; }
        public Price StopPrice { get; set; }
        public Quantity QuantityToWork { get; set; }
        public TimeInForce TimeInForce { get; set; }
        public string UserTag { get; set; }
    }

    public class OrderProfile : OrderProfileBase
    {
        public OrderProfile(OrderFeed feed, Instrument instrument, string customer)
        {
            Feed = feed;
            Instrument = instrument;
            Customer = customer;
        }

        public OrderFeed Feed { get; }
        public Instrument Instrument { get; }
        public string Customer { get; }
    }

    public class Order
    {
        public string SiteOrderKey { get; set; }
        public string AccountName { get; set; }
        public string UserTag { get; set; }
        public string Message { get; set; }
        public InstrumentDetails InstrumentDetails { get; set; }
        public BuySell BuySell { get; set; }
        public OrderType OrderType { get; set; }
        public OrderModifiers Modifiers { get; set; }
        public OrderStatus Status { get; set; }
        public Price LimitPrice { get; set; }
        public Price StopPrice { get; set; }
        public Quantity OrderQuantity { get; set; }
        public Quantity WorkingQuantity { get; set; }
        public Quantity FillQuantity { get; set; }
        public TimeInForce TimeInForce { get; set; }
        public DateTime ExchangeStamp { get; set; }
        public DateTime Processed { get; set; }
        public DateTime Received { get; set; }
        public DateTime Sent { get; set; }

        public OrderProfileBase GetOrderProfile() => new OrderProfileBase
        {
            BuySell = BuySell,
            OrderType = OrderType,
            Modifiers = Modifiers,
            LimitPrice = LimitPrice,
            StopPrice = StopPrice,
            QuantityToWork = WorkingQuantity,
            TimeInForce = TimeInForce,
            UserTag = UserTag
        };

        public void Delete()
        {
        }
    }

    public class Fill
    {
        public string SiteOrderKey { get; set; }
        public string AccountName { get; set; }
        public InstrumentDetails InstrumentDetails { get; set; }
        public BuySell BuySell { get; set; }
        public FillType FillType { get; set; }
        public OrderType OrderType { get; set; }
        public OrderModifiers Modifiers { get; set; }
        public Price MatchPrice { get; set; }
        public Quantity Quantity { get; set; }
        public Quantity LongQuantity { get; set; }
        public Quantity ShortQuantity { get; set; }
        public DateTime OrderDateTime { get; set; }
        public DateTime ClearingOrTransactionDateTime { get; set; }
        public DateTime ConfirmDateTime { get; set; }
    }

    public struct ProfitLossStatistics
    {
        public double BuyAveragePrice { get; set; }
        public double SellAveragePrice { get; set; }
        public int BuyPosition { get; set; }
        public int SellPosition { get; set; }
        public int FillCount { get; set; }
        public int NetPosition { get; set; }
    }

    public class OrderAddedEventArgs : EventArgs
    {
        public Order Order { get; set; }
        public string Message { get; set; }
    }

    public class OrderDeletedEventArgs : EventArgs
    {
        public Order DeletedUpdate { get; set; }
        public string Message { get; set; }
    }

    public class OrderFilledEventArgs : EventArgs
    {
        public Order NewOrder { get; set; }
        public Fill Fill { get; set; }
        public string Message { get; set; }
    }

    public class OrderRejectedEventArgs : EventArgs
    {
        public Order Order { get; set; }
        public string Message { get; set; }
    }

    public class OrderStatusUnknownEventArgs : EventArgs
    {
        public Order Order { get; set; }
        public string Message { get; set; }
    }

    public class OrderTimeoutEventArgs : EventArgs
    {
        public Order Order { get; set; }
    }

    public class OrderUpdatedEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class ProfitLossChangedEventArgs : EventArgs
    {
        public object TradeSubscription { get; set; }
    }

    public class FillAddedEventArgs : EventArgs
    {
        public Fill Fill { get; set; }
    }

    public class FillDeletedEventArgs : EventArgs
    {
        public Fill Fill { get; set; }
    }

    public class FillAmendedEventArgs : EventArgs
    {
        public string Flag { get; set; }
    }

    public class FillListEventArgs : EventArgs
    {
        public string FeedConnectionKey { get; set; }
    }

    public class RolloverEventArgs : EventArgs
    {
        public string FeedConnectionKey { get; set; }
    }

    public class ConfirmFillFailedEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class FillBookDownloadEventArgs : EventArgs
    {
        public IList<Fill> Fills { get; set; } = new List<Fill>();
    }

    public class OrderBookDownloadEventArgs : EventArgs
    {
        public IList<Order> Orders { get; set; } = new List<Order>();
    }

    public class TradeSubscriptionResetEventArgs : EventArgs
    {
        public string ResetReason { get; set; }
    }

    public class WorkupOwnerUpdatedEventArgs : EventArgs
    {
        public Order Order { get; set; }
    }

    /// <summary>The user's order and fill books; empty, since no trading server stands behind it.</summary>
    public class TradeSubscription : SubscriptionBase
    {
        public TradeSubscription(Session session, Dispatcher dispatcher) : base(dispatcher)
        {
            Session = session;
        }

        public Session Session { get; }
        public bool EnablePNL { get; set; }
        public Dictionary<string, Order> Orders { get; } = new Dictionary<string, Order>();
        public Dictionary<string, Fill> Fills { get; } = new Dictionary<string, Fill>();

        public event EventHandler<FillAddedEventArgs> AdminFillAdded;
        public event EventHandler<FillDeletedEventArgs> AdminFillDeleted;
        public event EventHandler<ConfirmFillFailedEventArgs> ConfirmFillFailed;
        public event EventHandler<FillAmendedEventArgs> FillAmended;
        public event EventHandler<FillBookDownloadEventArgs> FillBookDownload;
        public event EventHandler<FillListEventArgs> FillListEnd;
        public event EventHandler<FillListEventArgs> FillListStart;
        public event EventHandler<FillAddedEventArgs> FillRecordAdded;
        public event EventHandler<OrderBookDownloadEventArgs> OrderBookDownload;
        public event EventHandler<RolloverEventArgs> Rollover;
        public event EventHandler<TradeSubscriptionResetEventArgs> TradeSubscriptionReset;
        public event EventHandler<WorkupOwnerUpdatedEventArgs> WorkupOwnerUpdated;

        public void DeleteAll()
        {
            Orders.Clear();
        }
    }

    /// <summary>One instrument's orders, fills and profit and loss.</summary>
    public class InstrumentTradeSubscription : TradeSubscription
    {
        public InstrumentTradeSubscription(Session session, Dispatcher dispatcher, Instrument instrument) : base(session, dispatcher)
        {
            Instrument = instrument;
        }

        public Instrument Instrument { get; }
        public ProfitLossStatistics ProfitLossStatistics { get; set; }

        public event EventHandler<OrderAddedEventArgs> OrderAdded;
        public event EventHandler<OrderDeletedEventArgs> OrderDeleted;
        public event EventHandler<OrderFilledEventArgs> OrderFilled;
        public event EventHandler<OrderRejectedEventArgs> OrderRejected;
        public event EventHandler<OrderStatusUnknownEventArgs> OrderStatusUnknown;
        public event EventHandler<OrderTimeoutEventArgs> OrderTimeout;
        public event EventHandler<OrderUpdatedEventArgs> OrderUpdated;
        public event EventHandler<ProfitLossChangedEventArgs> ProfitLossChanged;

        /// <summary>No trading server takes the order: it is rejected.</summary>
        public void SendOrder(OrderProfileBase profile)
        {
            var order = new Order
            {
                SiteOrderKey = Guid.NewGuid().ToString("N"),
                UserTag = profile.UserTag,
                InstrumentDetails = Instrument.InstrumentDetails,
                BuySell = profile.BuySell,
                OrderType = profile.OrderType,
                Modifiers = profile.Modifiers,
                LimitPrice = profile.LimitPrice,
                StopPrice = profile.StopPrice,
                OrderQuantity = profile.QuantityToWork,
                TimeInForce = profile.TimeInForce,
                Status = OrderStatus.Rejected
            };
            Dispatcher.BeginInvoke(() => OrderRejected?.Invoke(this, new OrderRejectedEventArgs { Order = order, Message = "No trading server takes orders here" }));
        }
    }
}

namespace TradingTechnologies.TTAPI.CustomerDefaults
{
    public class CustomerDefaultEntry
    {
        public string AccountName { get; set; }
        public string Customer { get; set; }
    }

    /// <summary>The user's customer defaults; none, since no server stands behind it.</summary>
    public class CustomerDefaultsSubscription : SubscriptionBase
    {
        public CustomerDefaultsSubscription(Session session, Dispatcher dispatcher) : base(dispatcher)
        {
        }

        public IEnumerable<CustomerDefaultEntry> CustomerDefaults { get; } = new List<CustomerDefaultEntry>();

        public event EventHandler CustomerDefaultsChanged;

        public override void Start()
        {
            Dispatcher.BeginInvoke(() => CustomerDefaultsChanged?.Invoke(this, EventArgs.Empty));
        }
    }
}
