global using OrderTypes = ValbeZa.Plugins.OrderType;
global using OrderSides = ValbeZa.Plugins.OrderDirection;
global using OrderDurations = ValbeZa.Plugins.TimeInForce;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.Tradier.Entities
{
    /// <summary>
    /// The members the account-orders reply fills under its own names: the broker's id is the order number, Stop
    /// and Averagefillprice are the stop and average fill prices.
    /// </summary>
    public partial class TOrder
    {
        public long Id
        {
            get => Util.ParseLong(OrderNumber);
            set => OrderNumber = value.ToString(CultureInfo.InvariantCulture);
        }

        public double Stop
        {
            get => StopPrice;
            set => StopPrice = value;
        }

        public double Averagefillprice
        {
            get => AvgFillPrice;
            set => AvgFillPrice = value;
        }

        public string ContingencyType { get; set; }

        public string PreviousOrderId { get; set; }

        public string Tag { get; set; }

        /// <summary>The order's own values (not the local order it is linked to), legs included, as one text.</summary>
        internal string ToJson()
        {
            var values = GetType().GetProperties()
                .Where(p => p.PropertyType.IsPrimitive || p.PropertyType == typeof(string) || p.PropertyType == typeof(DateTime))
                .Select(p => p.Name + "=" + Convert.ToString(p.GetValue(this), CultureInfo.InvariantCulture));
            return "{" + string.Join(",", values) + (Legs == null ? "" : ",Legs=[" + string.Join(",", Legs.Select(l => l.ToJson())) + "]") + "}";
        }
    }

    /// <summary>The API's order sides, as it writes them.</summary>
    public static class TOrderSide
    {
        public const string NONE = "";
        public const string Buy = "buy";
        public const string Sell = "sell";
        public const string SellShort = "sell_short";
        public const string BuyToCover = "buy_to_cover";
        public const string BuyToOpen = "buy_to_open";
        public const string SellToClose = "sell_to_close";
        public const string SellToOpen = "sell_to_open";
        public const string BuyToClose = "buy_to_close";

        internal static readonly string[] All = { Buy, Sell, SellShort, BuyToCover, BuyToOpen, SellToClose, SellToOpen, BuyToClose };
    }

    /// <summary>The API's order states.</summary>
    public static class TOrderStatus
    {
        public const string Open = "open";
        public const string PartiallyFilled = "partially_filled";
        public const string Filled = "filled";
        public const string Expired = "expired";
        public const string Canceled = "canceled";
        public const string Pending = "pending";
        public const string Rejected = "rejected";
        public const string Replaced = "replaced";
        public const string Error = "error";
    }

    /// <summary>The API's order durations.</summary>
    public static class TOrderDuration
    {
        public const string Day = "day";
        public const string Gtc = "gtc";
        public const string Pre = "pre";
        public const string Post = "post";
    }

    public static class OptionRight
    {
        public const string Call = "Call";
        public const string Put = "Put";
    }

    /// <summary>How the platform's orders and the API's orders name the same things.</summary>
    public static class TOrderExtensions
    {
        public static string GetTOrderSideByString(this string side)
        {
            side = side.Trim().ToLowerInvariant();
            return TOrderSide.All.Contains(side) ? side : TOrderSide.NONE;
        }

        public static string GetOrderStatusByString(this string status) => status.Trim().ToLowerInvariant();

        public static string GetTOrderDurationByString(this string duration) => duration.Trim().ToLowerInvariant();

        public static string GetTradierOrderType(this OrderType type)
        {
            switch (type)
            {
                case OrderType.Limit: return "limit";
                case OrderType.Stop: return "stop";
                case OrderType.StopLimit: return "stop_limit";
                default: return "market";
            }
        }

        /// <summary>A stock is bought and sold; an option is bought to open and sold to close.</summary>
        public static string GetTradierOrderSide(this OrderDirection direction, bool isStock)
        {
            if (isStock)
                return direction == OrderDirection.Sell ? TOrderSide.Sell : TOrderSide.Buy;
            return direction == OrderDirection.Sell ? TOrderSide.SellToClose : TOrderSide.BuyToOpen;
        }

        public static string GetTradierOrderDuration(this TimeInForce tif) => tif == TimeInForce.Gtc ? TOrderDuration.Gtc : TOrderDuration.Day;

        public static bool IsFilled(this TOrder order) => order.Status == TOrderStatus.Filled;

        public static bool IsCanceled(this TOrder order) => order.Status == TOrderStatus.Canceled || order.Status == TOrderStatus.Expired;

        public static bool IsReplaced(this TOrder order) => order.Status == TOrderStatus.Replaced;

        public static bool IsRejected(this TOrder order) => order.Status == TOrderStatus.Rejected || order.Status == TOrderStatus.Error;

        /// <summary>Updates the legs that come again (by order number) and adds the new ones.</summary>
        public static TOrder[] Update(this TOrder[] legs, TOrder[] incoming)
        {
            var result = legs.ToList();
            foreach (var leg in incoming)
            {
                var known = result.FirstOrDefault(l => l.IsEqual(leg.OrderNumber));
                if (known == null)
                    result.Add(leg);
                else
                    known.Update(leg);
            }
            return result.ToArray();
        }

        extension(RecoveredOrder order)
        {
            public string Symbol => order.RawSymbol ?? order.Instrument?.Symbol;

            public string OptionSymbol => order.Instrument?.InstrumentType == InstrumentType.Option ? order.Instrument.Symbol : null;

            public OrderDirection Side => order.OrderDirection;

            public TimeInForce Duration => order.Tif;

            public DateTime CreateDate => order.CreationTime;
        }

        extension(ITradingOrder order)
        {
            public OrderDirection OrderSide => order.OrderDirection;

            public TimeInForce Duration => order.Tif;

            public double LimitPrice => order.Price;
        }

        extension(Instrument instrument)
        {
            public bool IsStock => instrument.InstrumentType == InstrumentType.Stock;
        }

        extension(IOrdersGroup group)
        {
            public IEnumerable<ITradingOrder> Orders => group;

            public ITradingOrder Main => group.FirstOrDefault();
        }
    }
}
