/*
 * Holds a mutable order to hand to the broker, plus static helpers that sort order states and
 * check a Level 1 quote against an order's price. An Order4Place is built either with constructor
 * defaults or from an ITradingOrder through Copy. It can be duplicated with Clone and compared
 * with Equals. OrderHelper's real and virtual checks on an ITradingOrder first wrap it in a new
 * Order4Place, so they see the proposal flag that Copy derives from the order state. The
 * quote-based hit checks choose a quote side through GetOrderHitTrigger and GetHitPrice, then
 * compare it with the order's stop or limit price.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.Plugins.Orders;

namespace ValbeZa.Plugins
{
	/*
	 * Class for passing orders to the broker
	 */
	public class Order4Place : ICloneable<Order4Place>, ICloneable
	{
		public int Id { get; set; }
		public string OrderNumber { get; set; }
		public Instrument Instrument { get; set; }
		public TimeFrame TimeFrame { get; set; }
		public double Price { get; set; }
		private TimeInForce tif;
		public TimeInForce Tif
		{
			get { return tif; }
			set { tif = value; }
		}
		public int Quantity { get; set; }
		public double StopPrice { get; set; }
		private OrderType type;
		public OrderType Type
		{
			get { return type; }
			set { type = value; }
		}
		private OrderMode mode;
		public OrderMode Mode
		{
			get { return mode; }
			set { mode = value; }
		}
		private TriggerOnPriceType hitTrigger;
		public TriggerOnPriceType HitTrigger
		{
			get { return hitTrigger; }
			set { hitTrigger = value; }
		}
		private OrderDirection orderDirection;
		public OrderDirection OrderDirection
		{
			get { return orderDirection; }
			set { orderDirection = value; }
		}
		private string orderName;
		public string Name
		{
			get { return orderName; }
			set { orderName = value; }
		}
		private ITradingOrder entryOrder;
		public ITradingOrder EntryOrder
		{
			get { return entryOrder; }
			set { entryOrder = value; }
		}
		private string fromEntrySignal;
		public string FromEntrySignal
		{
			get { return fromEntrySignal; }
			set { fromEntrySignal = value; }
		}
		private DateTime gtd;
		public DateTime Gtd
		{
			get { return gtd; }
			set { gtd = value; }
		}
		private IAccount account;
		public IAccount Account
		{
			get { return account; }
			set { account = value; }
		}
		private bool isProposal;
		public bool IsProposal
		{
			get { return isProposal; }
			set { isProposal = value; }
		}
        /// <summary>
        /// Starts true for orders built here. Copy resets it to false, so any order built from an
        /// ITradingOrder is not pending, and Clone carries the current value over.
        /// </summary>
        public bool IsPending { get; set; } = true;
		private object tag;
		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}
		private string[] strategies;
		public string[] Strategies
		{
			get { return strategies; }
			set { strategies = value; }
		}
		public bool IsAutomated { get; set; }
		/// <summary>
		/// Copy never assigns this, so an order built from an ITradingOrder keeps the default of
		/// true.
		/// </summary>
		public bool IsManuallyConfirmable { get; set; } = true;
		private TradingOrderCustomData customData;
		public TradingOrderCustomData CustomData
		{
			get { return customData; }
			set { customData = value; }
		}
		private bool isOutOfRTH;
		public bool IsOutOfRTH
		{
			get { return isOutOfRTH; }
			set { isOutOfRTH = value; }
		}
        public bool IsOrderGroupChanged { get; set; }
		public bool WhatIf { get; set; }
		public string FAProfile { get; set; }
		public HashSet<ValbeZa.Plugins.Orders.OrderWarning> Warnings { get; set; }
		public bool IsStopLoss { get; set; }
		private ITradingOrder[] originalGroupOrders;
		public ITradingOrder[] OriginalGroupOrders
		{
			get { return originalGroupOrders; }
			set { originalGroupOrders = value; }
		}
		public bool IsComboStrategy
		{
			// False when there are no original group orders or the array is empty, true as soon as
			// any one of them is a combo strategy.
			get { return originalGroupOrders != null && originalGroupOrders.Any(x => x.IsComboStrategy); }
		}

		/// <summary>
		/// Enum fields start at their default members and isProposal at true, so a fresh order is a
		/// proposal until told otherwise.
		/// </summary>
		public Order4Place()
		{
			// Mode is not assigned here, so it stays at default(OrderMode). IsOrderReal treats
			// that mode as not real, and IsProposal is true as well, so a fresh order counts as
			// real only after both are changed.
			tif = ValbeZa.Plugins.TimeInForce.Day;
			hitTrigger = ValbeZa.Plugins.TriggerOnPriceType.None;
			orderDirection = ValbeZa.Plugins.OrderDirection.Buy;
			type = ValbeZa.Plugins.OrderType.Market;
			isProposal = true;
		}

		/// <summary>
		/// this() runs first, so fields that Copy does not touch, such as IsStopLoss, EntryOrder
		/// and IsManuallyConfirmable, keep their constructor defaults.
		/// </summary>
		public Order4Place(ITradingOrder order) : this()
		{
			Copy(order, this);
		}

		public override int GetHashCode()
		{
			// The hash is the Id alone. Equals requires equal Ids, so equal orders always hash
			// alike. Changing Id on an order held in a hash set leaves it in the wrong bucket.
			return Id;
		}

		object System.ICloneable.Clone()
		{
			return Clone();
		}

		public override bool Equals(object obj)
		{
			var order = obj as Order4Place;

			// Only the listed value fields take part. Name, OrderNumber, Tag, Strategies,
			// CustomData and TimeFrame are ignored, so two orders that differ only in those fields
			// are equal.
			if (order != null 
                && Id == order.Id 
                && Type == order.Type 
                && Mode == order.Mode 
                && HitTrigger == order.HitTrigger 
                && StopPrice == order.StopPrice 
                && Price == order.Price 
                && Quantity == order.Quantity 
                && Gtd == order.Gtd 
                && Tif == order.Tif 
                && IsProposal == order.IsProposal 
                && IsAutomated == order.IsAutomated 
                && IsManuallyConfirmable == order.IsManuallyConfirmable 
                && OrderDirection == order.OrderDirection 
                && IsOutOfRTH == order.IsOutOfRTH 
                && IsStopLoss == order.IsStopLoss)
            {
				// Two null instruments match, and one null against one set does not. Non-null
				// instruments match by Id alone. Accounts below match by AccountType alone, so two
				// different accounts of the same type compare equal.
				if ((order.Instrument == null && Instrument != null) || (order.Instrument != null && Instrument == null)
					|| (order.Instrument != null && order.Instrument.Id != Instrument.Id))
					return false;
				if ((order.Account == null && Account != null) || (order.Account != null && Account == null)
					|| (order.Account != null && order.Account.AccountType != Account.AccountType))
					return false;

				return true;
			}

			return false;
		}

		public Order4Place Clone()
		{
            // Reference fields such as Instrument, Account, CustomData and OriginalGroupOrders are
            // shared with the source, while Strategies gets its own array copy. Name, Tag,
            // TimeFrame, EntryOrder, WhatIf, FAProfile and Warnings are not set, so they keep
            // their defaults.
            var o4p = new Order4Place()
            {
                Instrument = Instrument,
                Id = Id,
                Account = Account,
                Gtd = Gtd,
                Type = Type,
                HitTrigger = HitTrigger,
                Mode = Mode,
                OrderDirection = OrderDirection,
                OrderNumber = OrderNumber,
                Price = Price,
                Tif = Tif,
                Quantity = Quantity,
                StopPrice = StopPrice,
                IsProposal = IsProposal,
                IsAutomated = IsAutomated,
                IsManuallyConfirmable = IsManuallyConfirmable,
                CustomData = CustomData,
                FromEntrySignal = FromEntrySignal,
                IsOutOfRTH = IsOutOfRTH,
                IsOrderGroupChanged = IsOrderGroupChanged,
                IsStopLoss = IsStopLoss,
                OriginalGroupOrders = OriginalGroupOrders,
                Strategies = (string[])Strategies?.Clone(),
                IsPending = IsPending
            };
            return o4p;
		}

		public override string ToString()
		{
			var builder = "Order " + Instrument;
			builder += ";Direction=" + orderDirection;
			// Limit and StopLimit orders leave the Type part out of the text. Every other type
			// includes it.
			if (Type != OrderType.Limit && Type != OrderType.StopLimit) builder += ";Type=" + type;
			builder += ";Mode=" + Mode;
			if (builder.StartsWith("Order"))
				builder = builder.Substring(6);
			return builder.Substring(1);
		}

		public static void Copy(ITradingOrder from, Order4Place to)
		{
			to.Id = from.Id;
			to.OrderNumber = from.OrderNumber;
			to.Instrument = from.Instrument;
			to.TimeFrame = from.TimeFrame;
			to.Price = from.Price;
			to.Tif = from.Tif;
			to.Quantity = from.Quantity;
			to.StopPrice = from.StopPrice;
			to.Type = from.Type;
			to.Mode = from.Mode;
			to.HitTrigger = from.HitTrigger;
			to.OrderDirection = from.OrderDirection;
			to.Name = from.Name;
			to.Gtd = from.Gtd;
			to.Account = from.Account;
			// An order that is still PendingSubmit is treated as a proposal. Because IsOrderReal
			// requires IsProposal to be false, such an order is not real.
			to.IsProposal = from.State == OrderState.PendingSubmit;
			to.IsPending = false;
			to.Tag = from.Tag;
			to.Strategies = from.Strategies;
			to.CustomData = from.CustomData;
			to.IsOutOfRTH = from.IsOutOfRTH;
		}
	}

	/*
	 * Very basic helper functions
	 */
	public static class OrderHelper
	{
		public static bool IsOrderStateReplaceable(OrderState orderState)
		{
			// A replace is allowed before submission, while working, or while an earlier replace
			// is still pending. PartFilled is not in this set.
			return orderState == OrderState.PendingSubmit || orderState == OrderState.Working || orderState == OrderState.PendingReplace;
		}

		public static bool IsOrderStateOpened(OrderState orderState)
		{
			return orderState == OrderState.Working || orderState == OrderState.PartFilled;
		}

		/// <summary>
		/// An extension method, so it can be called as state.IsOrderStateClosed(). Only Cancelled
		/// and Filled count as closed.
		/// </summary>
		public static bool IsOrderStateClosed(this OrderState orderState)
		{
			return orderState == OrderState.Cancelled || orderState == OrderState.Filled;
		}

		public static bool IsOrderStatePending(OrderState orderState)
		{
			return orderState == OrderState.PendingSubmit || orderState == OrderState.PendingCancel || orderState == OrderState.PendingReplace;
		}

		public static bool IsOrderAtBroker(OrderState orderState)
		{
			// Working, PartFilled and Accepted count as held by the broker. The pending states do
			// not.
			return IsOrderStateOpened(orderState) || orderState == OrderState.Accepted;
		}

		public static bool IsOrderLong(OrderDirection direction)
		{
			return direction == OrderDirection.Buy;
		}

		public static TriggerOnPriceType GetOrderHitTrigger(OrderDirection orderDirection, OrderType orderType)
		{
			switch (orderType)
			{
				case OrderType.Limit:
					// Limit and Stop give the same answer: Buy checks the Ask and Sell checks the
					// Bid. Any direction other than Buy also gets Bid. Market and every other type
					// return None.
					return orderDirection == OrderDirection.Buy ? TriggerOnPriceType.Ask : TriggerOnPriceType.Bid;
				case OrderType.Stop:
					return orderDirection == OrderDirection.Buy ? TriggerOnPriceType.Ask : TriggerOnPriceType.Bid;
				default:
					return TriggerOnPriceType.None;
			}
		}

		public static TriggerOnPriceType GetOrderHitTrigger(TradingOrderState orderState, TriggerOnPriceType defaultHitTrigger)
		{
			// A trigger passed in explicitly takes priority. Only None falls back to the trigger
			// derived from direction and type.
			if (defaultHitTrigger != TriggerOnPriceType.None)
				return defaultHitTrigger;
			return GetOrderHitTrigger(orderState.OrderDirection, orderState.Type);
		}

		public static double GetHitPrice(TriggerOnPriceType hitTrigger, Level1Quote quote)
		{
			switch (hitTrigger)
			{
				case TriggerOnPriceType.Bid:
					return quote.BidPrice;
				case TriggerOnPriceType.AskBid:
					// AskBid is the midpoint. For example, ask 10.2 and bid 10.0 give 10.1. None,
					// Ask and any other value fall through to the ask.
					return (quote.AskPrice + quote.BidPrice) / 2;
				case TriggerOnPriceType.Last:
					return quote.LastPrice;
				default:
					return quote.AskPrice;
			}
		}

		/// <summary>
		/// A tolerance of 1e-10 absorbs floating-point noise in the price comparisons below.
		/// </summary>
		public const double PriceEpsilon = 0.0000000001;

		public static bool IsPriceHitOrder(ITradingOrder order, Level1Quote quote, bool isStopOrderTriggered, bool checkMarketTime)
		{
			if (order == null || quote == null)
				return false;
			switch (order.OrderDirection)
			{
				case OrderDirection.Buy:
					switch (order.Type)
					{
						case OrderType.Stop:
							// On the buy side, equal prices count as a hit. With stop 100 and ask
							// 100, ask + epsilon > 100 is true, and the limit check accepts ask ==
							// price in the same way. Market and other types never report a hit.
							return quote.AskPrice + PriceEpsilon > order.StopPrice;
						case OrderType.Limit:
							return quote.AskPrice - PriceEpsilon < order.Price;
						default:
							return false;
					}
				case OrderDirection.Sell:
					switch (order.Type)
					{
						case OrderType.Stop:
							// On the sell side, the bid must pass the order price by more than
							// epsilon. A bid equal to the stop or limit price is not a hit.
							return quote.BidPrice < order.StopPrice - PriceEpsilon;
						case OrderType.Limit:
							return quote.BidPrice > order.Price + PriceEpsilon;
						default:
							return false;
					}
				default:
					return false;
			}
		}
		public static bool IsPriceHitOrder(TradingOrderState order, Level1Quote quote, TriggerOnPriceType triggerOn, bool isStopOrderTriggered, double slippage, bool checkMarketTime)
		{
			if (order == null || quote == null)
				return false;

			// The quote side comes from triggerOn if it is set, otherwise from direction and type.
			// slippage is then added to the order price on both sides. For example, a buy stop at
			// 100 with slippage 0.5 is hit by a hit price of 100.6 but not by 100.4.
			var hitPrice = GetHitPrice(GetOrderHitTrigger(order, triggerOn), quote);

			switch (order.OrderDirection)
			{
				case OrderDirection.Buy:
					switch (order.Type)
					{
						case OrderType.Stop:
							return hitPrice + PriceEpsilon > order.StopPrice + slippage;
						case OrderType.Limit:
							return hitPrice - PriceEpsilon < order.Price + slippage;
						default:
							return false;
					}
				case OrderDirection.Sell:
					switch (order.Type)
					{
						case OrderType.Stop:
							return hitPrice < order.StopPrice + slippage - PriceEpsilon;
						case OrderType.Limit:
							return hitPrice > order.Price + slippage + PriceEpsilon;
						default:
							return false;
					}
				default:
					return false;
			}
		}
		/// <summary>
		/// check is the order only for testing on synthetic data
		/// </summary>
		/// <param name="order4Place"></param>
		/// <returns></returns>
		public static bool IsOrderVirtual(Order4Place order4Place)
		{
            // isProposal is passed as false, so only Mode decides. An order is virtual exactly
            // when Mode is default(OrderMode). A proposal with a non-default mode is neither
            // virtual nor real.
            return !IsOrderReal(order4Place.Mode, false);
		}

		public static bool IsOrderVirtual(ITradingOrder order)
		{
			// A temporary Order4Place is built through Copy, and only its Mode is read.
			return IsOrderVirtual(new Order4Place(order));
		}

		public static bool IsOrderReal(this Order4Place order4Place)
		{
			return IsOrderReal(order4Place.Mode, order4Place.IsProposal);
		}

		public static bool IsOrderReal(this ITradingOrder order)
		{
			// Goes through Copy, so an ITradingOrder in PendingSubmit has IsProposal set and is
			// never reported as real.
			return IsOrderReal(new Order4Place(order));
		}

		public static bool IsOrderReal(OrderMode mode, bool isProposal)
		{
			return mode != default(OrderMode) && !isProposal;
		}

		/// <summary>
		/// Limit orders take the opposite side of the quote from market-style orders. Any other
		/// direction returns -1.
		/// </summary>
		public static double GetOrderFillPrice(OrderDirection orderDirection, OrderType type, double ask, double bid)
		{
			// Example with ask 10.2 and bid 10.0: a market buy fills at 10.2, a limit buy at 10.0,
			// a market sell at 10.0 and a limit sell at 10.2.
			switch (orderDirection)
			{
				case OrderDirection.Buy:
					if (type == OrderType.Limit)
						return bid;
					else return ask;
				case OrderDirection.Sell:
					if (type == OrderType.Limit)
						return ask;
					else return bid;
			}
			return -1;
		}

		public static bool IsOrderTarget(ITradingOrder order)
		{
			// Only stop-loss orders linked to an entry order can be targets. Null order, no
			// stop-loss flag or no entry order all return false.
			if (order == null || !order.IsStopLoss || order.EntryOrder == null) return false;

			if (order.OrderDirection == OrderDirection.Buy)
			{
				// A buy whose stop is above its entry price is a target. For example, stop 105
				// against entry 100 returns true, and for sells the comparison is reversed.
				return order.StopPrice > order.EntryOrder.Price;
			}
			else
			{
				return order.EntryOrder.Price > order.StopPrice;
			}
		}
	}
}
