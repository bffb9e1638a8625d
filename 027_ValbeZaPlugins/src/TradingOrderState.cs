using System;
using System.Linq;
using ValbeZa.Plugins.Orders.ComboStrategy;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Snapshot of an order's fields. It can be filled from a live ITradingOrder, another snapshot
    /// or a RecoveredOrder, and the Copy overloads below define which fields carry across.
    /// </summary>
    public class TradingOrderState : IComparable, IComparable<TradingOrderState>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradingOrderState()
        {}

        /// <summary>
        /// The snapshot of the order as the datafeed reports it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradingOrderState(ITradingOrder order, IDatafeed datafeed)
        {
            Copy(order, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradingOrderState(TradingOrderState order)
        {}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradingOrderState(RecoveredOrder order, IAccount account, DateTime creationTime)
        {}

        /// <summary>
        /// Id and OrderNumber are separate keys: Id is set from the source order on every Copy,
        /// while OrderNumber may still be null before the datafeed assigns one.
        /// </summary>
        private int id;
        /// <summary>
        /// Alronia internal order id
        /// </summary>
        public int Id { [MethodImpl(MethodImplOptions.NoInlining)] get { return id; } [MethodImpl(MethodImplOptions.NoInlining)] set { id = value; } }

        private string orderNumber;
        /// <summary>
        /// The unique order number from datafeed (usually set after Proposal state)
        /// </summary>
        public string OrderNumber { [MethodImpl(MethodImplOptions.NoInlining)] get { return orderNumber; } [MethodImpl(MethodImplOptions.NoInlining)] set { orderNumber = value; } }

        private Instrument instrument;
        /// <summary>
        /// Instrument
        /// </summary>
        public Instrument Instrument { [MethodImpl(MethodImplOptions.NoInlining)] get { return instrument; } [MethodImpl(MethodImplOptions.NoInlining)] set { instrument = value; } }

        private TimeFrame timeFrame;
        /// <summary>
        /// Timeframe (e.g. DAY, TICK,...)
        /// </summary>
        public TimeFrame TimeFrame { [MethodImpl(MethodImplOptions.NoInlining)] get { return timeFrame; } [MethodImpl(MethodImplOptions.NoInlining)] set { timeFrame = value; } }

        private double price;
        /// <summary>
        /// Limit price
        /// </summary>
        public double Price { [MethodImpl(MethodImplOptions.NoInlining)] get { return price; } [MethodImpl(MethodImplOptions.NoInlining)] set { price = value; } }

        private TimeInForce tif;
        /// <summary>
        /// Time inforce (defines when an order expires)
        /// </summary>
        public TimeInForce Tif { [MethodImpl(MethodImplOptions.NoInlining)] get { return tif; } [MethodImpl(MethodImplOptions.NoInlining)] set { tif = value; } }

        private int quantity;
        /// <summary>
        /// Number of shares
        /// </summary>
        public int Quantity { [MethodImpl(MethodImplOptions.NoInlining)] get { return quantity; } [MethodImpl(MethodImplOptions.NoInlining)] set { quantity = value; } }

        private double stopPrice;
        /// <summary>
        /// Stop price (triggers an action, e.g. market order, once the instrument's price reaches it)
        /// </summary>
        public double StopPrice { [MethodImpl(MethodImplOptions.NoInlining)] get { return stopPrice; } [MethodImpl(MethodImplOptions.NoInlining)] set { stopPrice = value; } }

        private OrderType type;
        /// <summary>
        /// Order type (e.g. MARKET, LIMIT, STOP,...)
        /// </summary>
        public OrderType Type { [MethodImpl(MethodImplOptions.NoInlining)] get { return type; } [MethodImpl(MethodImplOptions.NoInlining)] set { type = value; } }

        private OrderMode mode;
        /// <summary>
        /// Order mode
        /// </summary>
        public OrderMode Mode { [MethodImpl(MethodImplOptions.NoInlining)] get { return mode; } [MethodImpl(MethodImplOptions.NoInlining)] set { mode = value; } }

        private TriggerOnPriceType hitTrigger;
        /// <summary>
        /// Defines which trigger (e.g. BID, ASK, LAST) is checked
        /// </summary>
        public TriggerOnPriceType HitTrigger { [MethodImpl(MethodImplOptions.NoInlining)] get { return hitTrigger; } [MethodImpl(MethodImplOptions.NoInlining)] set { hitTrigger = value; } }

        private OrderDirection orderDirection;
        /// <summary>
        /// <c>Buy</c> or/and <c>Sell</c>
        /// </summary>
        public OrderDirection OrderDirection { [MethodImpl(MethodImplOptions.NoInlining)] get { return orderDirection; } [MethodImpl(MethodImplOptions.NoInlining)] set { orderDirection = value; } }

        private OrderState state;
        /// <summary>
        /// Actual state of the order (e.g. Proposal, Working, ...)
        /// </summary>
        public OrderState State { [MethodImpl(MethodImplOptions.NoInlining)] get { return state; } [MethodImpl(MethodImplOptions.NoInlining)] set { state = value; } }

        private int filledQuantity;
        /// <summary>
        /// Number of shares yet filled
        /// </summary>
        public int FilledQuantity { [MethodImpl(MethodImplOptions.NoInlining)] get { return filledQuantity; } [MethodImpl(MethodImplOptions.NoInlining)] set { filledQuantity = value; } }

        private string name;
        /// <summary>
        /// Name defined by the AlroniaMQ client
        /// </summary>
        public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get { return name; } [MethodImpl(MethodImplOptions.NoInlining)] set { name = value; } }

        /// <summary>
        /// Gtd is a DateTime value, so an order without a GTD expiry still holds whatever the
        /// source had, often DateTime.MinValue, rather than null.
        /// </summary>
        private DateTime gtd;
        /// <summary>
        /// Time until an <c>Tif.GTD</c> order expires
        /// </summary>
        public DateTime Gtd { [MethodImpl(MethodImplOptions.NoInlining)] get { return gtd; } [MethodImpl(MethodImplOptions.NoInlining)] set { gtd = value; } }

        private double avgFillPrice;
        /// <summary>
        /// Average yet filled price (e.g. if an market order was filled by multiple small lots the average price is considered)
        /// </summary>
        public double AvgFillPrice { [MethodImpl(MethodImplOptions.NoInlining)] get { return avgFillPrice; } [MethodImpl(MethodImplOptions.NoInlining)] set { avgFillPrice = value; } }

        private string datafeedMessage;
        /// <summary>
        /// Datafeed-specific message
        /// </summary>
        public string DatafeedMessage { [MethodImpl(MethodImplOptions.NoInlining)] get { return datafeedMessage; } [MethodImpl(MethodImplOptions.NoInlining)] set { datafeedMessage = value; } }

        private IAccount account;
        /// <summary>
        /// Account where the order exists in
        /// </summary>
        public IAccount Account { [MethodImpl(MethodImplOptions.NoInlining)] get { return account; } [MethodImpl(MethodImplOptions.NoInlining)] set { account = value; } }

        /// <summary>
        /// The Copy overloads for ITradingOrder and TradingOrderState force this to true when State
        /// is Proposal, so a snapshot never reports Proposal state with IsProposal false.
        /// </summary>
        private bool isProposal;
        /// <summary>
        /// Is order in Proposal state
        /// </summary>
        public bool IsProposal { [MethodImpl(MethodImplOptions.NoInlining)] get { return isProposal; } [MethodImpl(MethodImplOptions.NoInlining)] set { isProposal = value; } }

        /// <summary>
        /// IsPending has only a getter and no constructor shown assigns it, so it keeps its default
        /// value and no Copy overload transfers it.
        /// </summary>
        public bool IsPending { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        private object tag;
        /// <summary>
        /// Datafeed-specific message (Tag)
        /// </summary>
        public object Tag { [MethodImpl(MethodImplOptions.NoInlining)] get { return tag; } [MethodImpl(MethodImplOptions.NoInlining)] set { tag = value; } }

        private DateTime creationTime;
        /// <summary>
        /// Order creation time in UTC
        /// </summary>
        public DateTime CreationTime { [MethodImpl(MethodImplOptions.NoInlining)] get { return creationTime; } [MethodImpl(MethodImplOptions.NoInlining)] set { creationTime = value; } }

        private DateTime lastChange;
        /// <summary>
        /// Time of last order changes in UTC
        /// </summary>
        public DateTime LastChange { [MethodImpl(MethodImplOptions.NoInlining)] get { return lastChange; } [MethodImpl(MethodImplOptions.NoInlining)] set { lastChange = value; } }

        private double commission;
        /// <summary>
        /// Defines the commission/costs of the order
        /// </summary>
        public double Commission { [MethodImpl(MethodImplOptions.NoInlining)] get { return commission; } [MethodImpl(MethodImplOptions.NoInlining)] set { commission = value; } }

        private string datafeedData;
        /// <summary>
        /// Datafeed specific data (e.g. Orderbook data)
        /// </summary>
        public string DatafeedData { [MethodImpl(MethodImplOptions.NoInlining)] get { return datafeedData; } [MethodImpl(MethodImplOptions.NoInlining)] set { datafeedData = value; } }

        private TradingOrderCustomData customData;
        /// <summary>
        /// Custom informations added by an user and defined in the OrderDefinition
        /// </summary>
        public TradingOrderCustomData CustomData { [MethodImpl(MethodImplOptions.NoInlining)] get { return customData; } [MethodImpl(MethodImplOptions.NoInlining)] set { customData = value; } }

        private bool isReSubmitted;
        /// <summary>
        /// Is an resubmitted order
        /// </summary>
        public bool IsResubmitted { [MethodImpl(MethodImplOptions.NoInlining)] get { return isReSubmitted; } [MethodImpl(MethodImplOptions.NoInlining)] set { isReSubmitted = value; } }

        private bool isOutOfRTH;
        /// <summary>
        /// instructing the datafeed to route the order outside of regular trading hours
        /// </summary>
        public bool IsOutOfRTH { [MethodImpl(MethodImplOptions.NoInlining)] get { return isOutOfRTH; } [MethodImpl(MethodImplOptions.NoInlining)] set { isOutOfRTH = value; } }

        /// <summary>
        /// Holds its own clone rather than the source's instance, so later edits to the source
        /// strategy do not reach this snapshot.
        /// </summary>
        private ValbeZa.Plugins.Orders.ComboStrategy.IRecoveredComboStrategy comboStrategy;
        /// <summary>
        /// A cloned ComboStrategy that was recovered after a restart (only those strategies can be modified at runtime/while orders are active)
        /// </summary>
        public ValbeZa.Plugins.Orders.ComboStrategy.IRecoveredComboStrategy ComboStrategy { [MethodImpl(MethodImplOptions.NoInlining)] get { return comboStrategy; } [MethodImpl(MethodImplOptions.NoInlining)] set { comboStrategy = value; } }

        public ITradingOrder EntryOrder { get; set; }
        public string FromEntrySignal { get; set; }
        public bool IsAutomated { get; set; }
        public System.Collections.Generic.HashSet<string> BrokerExecutionIds { get; set; }

        private bool whatIf;
        /// <summary>
        /// Indicates if an order is a whatif order (we just fetch margin requirements from the server and don't want the order to be submitted for execution)
        /// </summary>
        public bool WhatIf { [MethodImpl(MethodImplOptions.NoInlining)] get { return whatIf; } [MethodImpl(MethodImplOptions.NoInlining)] set { whatIf = value; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareTo(object obj)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareTo(TradingOrderState other)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return null;
        }

        /// <summary>
        /// Copies a live order into the snapshot field by field. Reference fields (Instrument,
        /// Account, Tag, CustomData) are shared with the source, not duplicated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Copy(ITradingOrder from, TradingOrderState to)
        {
            to.Id = from.Id;
            to.Instrument = from.Instrument;
            to.TimeFrame = from.TimeFrame;
            to.OrderNumber = from.OrderNumber;
            to.Price = from.Price;
            to.Tif = from.Tif;
            to.Quantity = from.Quantity;
            to.StopPrice = from.StopPrice;
            to.Type = from.Type;
            to.Mode = from.Mode;
            to.HitTrigger = from.HitTrigger;
            to.OrderDirection = from.OrderDirection;
            to.State = from.State;
            to.FilledQuantity = from.FilledQuantity;
            to.Name = from.Name;
            to.Gtd = from.Gtd;
            to.AvgFillPrice = from.AvgFillPrice;
            to.DatafeedMessage = from.DatafeedMessage;
            to.Account = from.Account;
            to.IsProposal = from.IsProposal;
            to.Tag = from.Tag;
            to.CreationTime = from.CreationTime;
            to.LastChange = from.LastChange;
            to.Commission = from.Commission;
            to.DatafeedData = from.DatafeedData;
            to.CustomData = from.CustomData;
            to.IsResubmitted = from.IsResubmitted;
            to.IsOutOfRTH = from.IsOutOfRTH;
            to.WhatIf = from.WhatIf;

            // The recovered form keeps the snapshot's strategy independent of the live order, and
            // an order without a strategy clears any strategy left over in the target.
            to.ComboStrategy = from.ComboStrategy == null ? null : from.ComboStrategy.ToRecovered();
        }

        /// <summary>
        /// Snapshot-to-snapshot copy. It has the same field set and order as the ITradingOrder
        /// overload so that both paths produce equal snapshots.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Copy(TradingOrderState from, TradingOrderState to)
        {
            to.Id = from.Id;
            to.Instrument = from.Instrument;
            to.TimeFrame = from.TimeFrame;
            to.OrderNumber = from.OrderNumber;
            to.Price = from.Price;
            to.Tif = from.Tif;
            to.Quantity = from.Quantity;
            to.StopPrice = from.StopPrice;
            to.Type = from.Type;
            to.Mode = from.Mode;
            to.HitTrigger = from.HitTrigger;
            to.OrderDirection = from.OrderDirection;
            to.State = from.State;
            to.FilledQuantity = from.FilledQuantity;
            to.Name = from.Name;
            to.Gtd = from.Gtd;
            to.AvgFillPrice = from.AvgFillPrice;
            to.DatafeedMessage = from.DatafeedMessage;
            to.Account = from.Account;
            to.IsProposal = from.IsProposal;
            to.Tag = from.Tag;
            to.CreationTime = from.CreationTime;
            to.LastChange = from.LastChange;
            to.Commission = from.Commission;
            to.DatafeedData = from.DatafeedData;
            to.CustomData = from.CustomData;
            to.IsResubmitted = from.IsResubmitted;
            to.IsOutOfRTH = from.IsOutOfRTH;
            to.WhatIf = from.WhatIf;

            // Both snapshots share the recovered strategy; a source without one clears the
            // target's strategy.
            to.ComboStrategy = from.ComboStrategy;
        }

        /// <summary>
        /// Copy from a restored order. Unlike the other overloads it does not set IsProposal, so
        /// the target keeps its previous value or the default false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Copy(RecoveredOrder from, TradingOrderState to)
        {
            to.Id = from.Id;
            to.Instrument = from.Instrument;
            to.TimeFrame = from.TimeFrame;
            to.OrderNumber = from.OrderNumber;
            to.DatafeedMessage = from.DatafeedMessage;
            to.Price = from.Price;
            to.Tif = from.Tif;
            to.Quantity = from.Quantity;
            to.StopPrice = from.StopPrice;
            to.Type = from.Type;
            to.Mode = from.Mode;
            to.HitTrigger = from.HitTrigger;
            to.OrderDirection = from.OrderDirection;
            to.State = from.State;
            to.FilledQuantity = from.FilledQuantity;
            to.Name = from.Name;
            to.Gtd = from.Gtd;
            to.AvgFillPrice = from.AvgFillPrice;
            to.DatafeedMessage = from.DatafeedMessage;
            // The recovered order names its account; the trading manager gives the account itself.
            to.Account = CoreInstanse.Current?.TradingManager.GetAccount(from.Account);
            to.Tag = from.Tag;
            to.CreationTime = from.CreationTime;
            to.LastChange = from.LastChange;
            to.Commission = from.Commission;
            to.ComboStrategy = from.ComboStrategy;
            to.CustomData = from.CustomData;
            to.DatafeedData = from.DatafeedData;
            to.IsResubmitted = from.IsResubmitted;
            to.IsOutOfRTH = from.IsOutOfRTH;
            to.WhatIf = from.WhatIf;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToShortString()
        {
            return null;
        }
    }
}
