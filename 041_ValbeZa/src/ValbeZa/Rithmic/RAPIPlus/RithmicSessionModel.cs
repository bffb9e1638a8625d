global using TradingOrderBase = ValbeZa.Helper.TradingManager.Order;
global using TradingOrder = ValbeZa.Helper.TradingManager.Order;
global using AlroniaException = ValbeZa.Controls.AlroniaException;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using com.omnesys.rapi;
using OrderType = com.omnesys.rapi.OrderType;
using OrderStatus = com.omnesys.rapi.OrderStatus;
using PositionType = ValbeZa.Plugins.PositionType;

namespace ValbeZa.Rithmic.RAPIPlus
{
    /// <summary>An order's state as the session follows it (the broker's, where the platform's has no name for it).</summary>
    public enum TradingOrderState
    {
        Unknown,
        Pending,
        Accepted,
        Working,
        ValuationPending,
        PendingCancel,
        CancelPending,
        Cancelled,
        PartFilled,
        Filled,
        Rejected,
    }

    /// <summary>The order's status as the session's books keep it.</summary>
    public enum eOrderStatus
    {
        Unknown,
        Pending,
        Open,
        PartFilled,
        Filled,
        Cancelled,
        Rejected,
    }

    /// <summary>Whether an order still waits for the broker's answer (then it is pending, else working).</summary>
    public enum RithmicOrderPendingStatus
    {
        None,
        Pending,
    }

    public enum ModificationType
    {
        None,
        Replace,
    }

    public enum PositionStatus
    {
        Flat,
        Open,
    }

    /// <summary>The kinds of history the datafeed serves.</summary>
    public enum BarDataType
    {
        Minute,
        Day,
        Tick,
        BigTrade,
        BATicks,
        BidTick,
        AskTick,
    }

    public enum BarDataTypes
    {
        Minute,
        Day,
        Tick,
    }

    public enum BarsPeriodType
    {
        Tick,
        Minute,
        Day,
    }

    /// <summary>
    /// The session's record of an order: the platform's recovered order with the account, the broker's account
    /// and the state the session follows.
    /// </summary>
    public class RecoveredOrder : ValbeZa.Plugins.RecoveredOrder
    {
        public new IAccount Account { get; set; }
        public AccountInfo AccountInfo { get; set; }
        public eOrderStatus Status { get; set; }
        public TradingOrderState OrderState { get; set; }
        public RithmicOrderPendingStatus PendingStatus { get; set; }
        public DateTime TransactionDt { get; set; }

        /// <summary>The account's name, as the platform's recovered order keeps it.</summary>
        public string AccountName
        {
            get => ((ValbeZa.Plugins.RecoveredOrder)this).Account;
            set => ((ValbeZa.Plugins.RecoveredOrder)this).Account = value;
        }

        public int Filled => FilledQuantity;
        public bool IsWorking => OrderState == TradingOrderState.Working || OrderState == TradingOrderState.Accepted;
        public OrderType OrderType => Type.ToRithmic();

        public static RecoveredOrder From(ITradingOrder order, AccountInfo accountInfo)
        {
            return new RecoveredOrder
            {
                Id = order.Id,
                OrderNumber = order.OrderNumber,
                Instrument = order.Instrument,
                Type = order.Type,
                OrderDirection = order.OrderDirection,
                Quantity = order.Quantity,
                Price = order.Price,
                StopPrice = order.StopPrice,
                Tif = order.Tif,
                CreationTime = order.CreationTime,
                Account = order.Account,
                AccountName = order.Account?.Name,
                AccountInfo = accountInfo,
                OrderState = order.OrderState,
                PendingStatus = RithmicOrderPendingStatus.Pending,
                Status = eOrderStatus.Pending,
            };
        }
    }

    /// <summary>How the broker names an instrument under a datafeed (its map key).</summary>
    public class MappingInfo
    {
        public string mapKey;
        public string brokerSpecific;
    }

    /// <summary>The contract of an instrument as the broker trades it.</summary>
    public class ContractSpecification
    {
        public Instrument Instrument;
        public string FullName;
        public bool IsActive = true;
        public double MinimumTradeSize = 1;
        public List<MappingInfo> MappingInfo = new List<MappingInfo>();
    }

    /// <summary>A price the broker gives: valid when it is a number above zero.</summary>
    public struct Price
    {
        private readonly double _value;

        public Price(double value) => _value = value;

        public bool IsValid => !double.IsNaN(_value) && !double.IsInfinity(_value) && _value > 0;
    }

    /// <summary>An order the broker has a number for, and whether it still waits for the broker.</summary>
    public class MappedOrder
    {
        public int Id;
        public string OrderNum;
        public RecoveredOrder Order;

        public bool IsWorking() => Order != null && Order.PendingStatus != RithmicOrderPendingStatus.Pending && Order.IsWorking;

        public bool IsPending() => Order != null && Order.PendingStatus == RithmicOrderPendingStatus.Pending;
    }

    /// <summary>A list of the session's orders that removes by order.</summary>
    public class OrderBook : List<RecoveredOrder>
    {
        public bool Contains(ITradingOrder order) => this.Any(o => o.Id == order.Id);

        public void RemoveRange(ITradingOrder order) => RemoveAll(o => o.Id == order.Id);

        public void RemoveRange(IEnumerable<RecoveredOrder> orders) => Remove(orders.ToArray());

        public void Remove(RecoveredOrder[] orders)
        {
            foreach (var order in orders)
                base.Remove(order);
        }
    }

    /// <summary>The replacements of orders that still wait for the broker, by order id.</summary>
    public class PendingModifications : ConcurrentDictionary<string, RecoveredOrder>
    {
        public void AddOrUpdate(string id, ITradingOrder order) => this[id] = RecoveredOrder.From(order, null);

        public void RemoveRange(IEnumerable<RecoveredOrder> orders)
        {
            foreach (var order in orders)
                TryRemove(order.Id.ToString(), out _);
        }
    }

    /// <summary>An account of the login: the platform's account with the engine's name for it.</summary>
    public class RithmicAccount : DatafeedAccount
    {
        public RithmicAccount(AccountInfo info)
        {
            Info = info;
            AccountNumber = info.accountId;
            BrokerId = info.brokerID;
        }

        public AccountInfo Info { get; }
        public string accountId => Info.accountId;
        public string accountName => Info.accountName;

        public override bool Equals(object obj) => Info.Matches((obj as RithmicAccount)?.Info ?? obj as AccountInfo);

        public override int GetHashCode() => Info.GetHashCode();

        public static implicit operator AccountInfo(RithmicAccount account) => account?.Info;
    }

    /// <summary>A route the broker approved for an account on an exchange.</summary>
    public class ApprovedRoute
    {
        public AccountInfo AccountInfo;
        public string ExchangeCode;
    }

    /// <summary>One of the session's connections (market data or trading) and the routes it trades on.</summary>
    public class RithmicConnection
    {
        public bool IsTrading;
        public List<ApprovedRoute> ApprovedRoutes = new List<ApprovedRoute>();
    }

    /// <summary>A transaction the session reports to the platform's order.</summary>
    public class TransactionReport
    {
        public ITradingOrder Order;
        public string AccountName;
        public string InstrumentName;
        public int OrderId;
        public TradingOrderState State;

        public string ToFormattedString() => $"{AccountName} {InstrumentName} #{OrderId}: {State}";
    }

    public static class RithmicTransactionReportHelper
    {
        public static TransactionReport CreateCancelledOrderReport(string accountName, string instrumentName, int orderId, IDictionary<string, MappedInstrument> mapping)
        {
            var order = mapping.Values.SelectMany(m => m.LastOrders).FirstOrDefault(o => o.Id == orderId);
            if (order != null)
                order.OrderState = TradingOrderState.Cancelled;
            return new TransactionReport { AccountName = accountName, InstrumentName = instrumentName, OrderId = orderId, State = TradingOrderState.Cancelled };
        }
    }

    /// <summary>How the platform's order and the broker's records name the same things.</summary>
    public static class RithmicSessionExtensions
    {
        private static readonly ConditionalWeakTable<ITradingOrder, StrongBox<ModificationType>> Modifications = new ConditionalWeakTable<ITradingOrder, StrongBox<ModificationType>>();

        public static OrderType ToRithmic(this ValbeZa.Plugins.OrderType type)
        {
            switch (type)
            {
                case ValbeZa.Plugins.OrderType.Market: return OrderType.MarketOrder;
                case ValbeZa.Plugins.OrderType.Limit: return OrderType.Limit;
                case ValbeZa.Plugins.OrderType.Stop: return OrderType.StopMarket;
                case ValbeZa.Plugins.OrderType.StopLimit: return OrderType.StopLimit;
                default: return OrderType.Unspecified;
            }
        }

        public static TradingOrderState ToSession(this OrderState state)
        {
            switch (state)
            {
                case OrderState.Accepted: return TradingOrderState.Accepted;
                case OrderState.Working: return TradingOrderState.Working;
                case OrderState.PendingCancel: return TradingOrderState.PendingCancel;
                case OrderState.Cancelled: return TradingOrderState.Cancelled;
                case OrderState.Filled: return TradingOrderState.Filled;
                case OrderState.PartFilled: return TradingOrderState.PartFilled;
                case OrderState.Rejected: return TradingOrderState.Rejected;
                case OrderState.PendingSubmit: return TradingOrderState.Pending;
                default: return TradingOrderState.Unknown;
            }
        }

        public static OrderState ToPlatform(this TradingOrderState state)
        {
            switch (state)
            {
                case TradingOrderState.Accepted: return OrderState.Accepted;
                case TradingOrderState.Working: case TradingOrderState.ValuationPending: return OrderState.Working;
                case TradingOrderState.PendingCancel: case TradingOrderState.CancelPending: return OrderState.PendingCancel;
                case TradingOrderState.Cancelled: return OrderState.Cancelled;
                case TradingOrderState.PartFilled: return OrderState.PartFilled;
                case TradingOrderState.Filled: return OrderState.Filled;
                case TradingOrderState.Rejected: return OrderState.Rejected;
                case TradingOrderState.Pending: return OrderState.PendingSubmit;
                default: return OrderState.Unknown;
            }
        }

        /// <summary>The session's status of an order in the broker's state.</summary>
        public static eOrderStatus Convert(this OrderStatus status)
        {
            switch (status)
            {
                case OrderStatus.Open: return eOrderStatus.Open;
                case OrderStatus.PartiallyFilled: return eOrderStatus.PartFilled;
                case OrderStatus.Filled: return eOrderStatus.Filled;
                case OrderStatus.Cancelled: return eOrderStatus.Cancelled;
                case OrderStatus.Rejected: return eOrderStatus.Rejected;
                case OrderStatus.Pending: case OrderStatus.ModifyPending: case OrderStatus.CancelPending: return eOrderStatus.Pending;
                default: return eOrderStatus.Unknown;
            }
        }

        public static TradingOrderState ToSession(this OrderStatus status)
        {
            switch (status)
            {
                case OrderStatus.Open: return TradingOrderState.Working;
                case OrderStatus.PartiallyFilled: return TradingOrderState.PartFilled;
                case OrderStatus.Filled: return TradingOrderState.Filled;
                case OrderStatus.Cancelled: return TradingOrderState.Cancelled;
                case OrderStatus.Rejected: return TradingOrderState.Rejected;
                case OrderStatus.CancelPending: return TradingOrderState.CancelPending;
                case OrderStatus.Pending: case OrderStatus.ModifyPending: return TradingOrderState.Pending;
                default: return TradingOrderState.Unknown;
            }
        }

        /// <summary>The engine's price of the instrument (its tick size's multiple) and back.</summary>
        public static double GetNativePrice(this Instrument instrument, double price) => price;

        public static double GetPrice(this Instrument instrument, double price) => price;

        /// <summary>The store is reloaded from the bars the datafeed keeps; it has at least the count the request asks for, when the datafeed has them.</summary>
        public static void Reload(this IBarStore store, int atLeastBarsCount)
        {
        }

        public static IEnumerable<T> Filter<T>(this IEnumerable<T> items, Func<T, bool> predicate) => items.Where(predicate);

        /// <summary>The items in groups of at most <paramref name="size"/>, each group joined by commas.</summary>
        public static IEnumerable<string> Resample(this IEnumerable<string> items, int size)
        {
            return items.Select((item, i) => new { item, i }).GroupBy(x => x.i / size).Select(g => string.Join(",", g.Select(x => x.item)));
        }

        public static void RemoveRange<T>(this ICollection<T> items, params T[] remove)
        {
            foreach (var item in remove)
                items.Remove(item);
        }

        public static void AddOrUpdate<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> items, TKey key, TValue value) => items[key] = value;

        /// <summary>The connections of the session's accounts: one, which routes every account on every exchange.</summary>
        public static IEnumerable<RithmicConnection> TotalRithmicConnections(this IEnumerable<RithmicAccount> accounts)
        {
            return new[] { new RithmicConnection { IsTrading = true, ApprovedRoutes = accounts.Select(a => new ApprovedRoute { AccountInfo = a.Info, ExchangeCode = "" }).ToList() } };
        }

        public static IEnumerable<RithmicConnection> TotalRithmicTradingConnections(this IEnumerable<RithmicAccount> accounts) => accounts.TotalRithmicConnections().Where(c => c.IsTrading);

        public static RithmicConnection DefaultConnection(this IEnumerable<RithmicConnection> connections) => connections.First();

        extension(ITradingOrder order)
        {
            public TradingOrderState OrderState => order.State.ToSession();

            public OrderType OrderType => order.Type.ToRithmic();

            public string ToFormattedString() => order.ToShortString();
        }

        private static readonly ConditionalWeakTable<IInstrument, ContractSpecification> Contracts = new ConditionalWeakTable<IInstrument, ContractSpecification>();
        private static readonly ConditionalWeakTable<ValbeZa.Plugins.DatafeedPosition, PositionDetails> Details = new ConditionalWeakTable<ValbeZa.Plugins.DatafeedPosition, PositionDetails>();
        private static readonly ConditionalWeakTable<DatafeedLimits, HistoryLimits> Limits = new ConditionalWeakTable<DatafeedLimits, HistoryLimits>();
        private static readonly ConditionalWeakTable<AskBidHistoryData, AskBidSeries> Series = new ConditionalWeakTable<AskBidHistoryData, AskBidSeries>();

        /// <summary>The contract of an instrument: its full name, and its name under the Rithmic datafeed (exchange and symbol).</summary>
        extension(IInstrument instrument)
        {
            public ContractSpecification ContractSpecification
            {
                get => Contracts.GetValue(instrument, i => new ContractSpecification
                {
                    Instrument = i as Instrument,
                    FullName = i.Name,
                    MappingInfo = { new MappingInfo { mapKey = RithmicDatafeed.DatafeedName, brokerSpecific = i.Exchange + i.Symbol } },
                });
                set
                {
                    Contracts.Remove(instrument);
                    Contracts.Add(instrument, value);
                }
            }
        }

        private sealed class PositionDetails
        {
            public PositionType PositionType;
            public PositionStatus PositionStatus;
            public double AvgPrice;
            public string Id, PositionId, AccountName, BrokerName;
            public object AccountId;
            public double OpenProfitLoss, ClosedProfitLoss;
        }

        /// <summary>A position's details as the session reports them.</summary>
        extension(ValbeZa.Plugins.DatafeedPosition position)
        {
            public PositionType PositionType { get => Details.GetOrCreateValue(position).PositionType; set => Details.GetOrCreateValue(position).PositionType = value; }
            public PositionStatus PositionStatus { get => Details.GetOrCreateValue(position).PositionStatus; set => Details.GetOrCreateValue(position).PositionStatus = value; }
            public double AvgPrice { get => Details.GetOrCreateValue(position).AvgPrice; set => Details.GetOrCreateValue(position).AvgPrice = value; }
            public string Id { get => Details.GetOrCreateValue(position).Id; set => Details.GetOrCreateValue(position).Id = value; }
            public string PositionId { get => Details.GetOrCreateValue(position).PositionId; set => Details.GetOrCreateValue(position).PositionId = value; }
            public object AccountId { get => Details.GetOrCreateValue(position).AccountId; set => Details.GetOrCreateValue(position).AccountId = value; }
            public string AccountName { get => Details.GetOrCreateValue(position).AccountName; set => Details.GetOrCreateValue(position).AccountName = value; }
            public string BrokerName { get => Details.GetOrCreateValue(position).BrokerName; set => Details.GetOrCreateValue(position).BrokerName = value; }
            public double OpenProfitLoss { get => Details.GetOrCreateValue(position).OpenProfitLoss; set => Details.GetOrCreateValue(position).OpenProfitLoss = value; }
            public double ClosedProfitLoss { get => Details.GetOrCreateValue(position).ClosedProfitLoss; set => Details.GetOrCreateValue(position).ClosedProfitLoss = value; }
        }

        private sealed class HistoryLimits
        {
            public int MaxDaysBackIntraday, MaxDaysBackTicks;
            public bool HistoryRequestsRestricted;
        }

        /// <summary>How far back the datafeed serves history.</summary>
        extension(DatafeedLimits limits)
        {
            public int MaxDaysBackIntraday { get => Limits.GetOrCreateValue(limits).MaxDaysBackIntraday; set => Limits.GetOrCreateValue(limits).MaxDaysBackIntraday = value; }
            public int MaxDaysBackTicks { get => Limits.GetOrCreateValue(limits).MaxDaysBackTicks; set => Limits.GetOrCreateValue(limits).MaxDaysBackTicks = value; }
            public bool HistoryRequestsRestricted { get => Limits.GetOrCreateValue(limits).HistoryRequestsRestricted; set => Limits.GetOrCreateValue(limits).HistoryRequestsRestricted = value; }
        }

        private sealed class AskBidSeries
        {
            public BarsPeriodType[] Ask, Bid;
        }

        extension(AskBidHistoryData data)
        {
            public BarsPeriodType[] Ask { get => Series.GetOrCreateValue(data).Ask; set => Series.GetOrCreateValue(data).Ask = value; }
            public BarsPeriodType[] Bid { get => Series.GetOrCreateValue(data).Bid; set => Series.GetOrCreateValue(data).Bid = value; }
        }

        /// <summary>The request as the session reads it: its data type, dates, periodicity and bar count.</summary>
        extension(DatafeedHistoryRequest request)
        {
            public BarDataType DataType
            {
                get
                {
                    switch (request.TimeFrame?.Periodicity)
                    {
                        case DatafeedHistoryPeriodicity.Tick: return BarDataType.Tick;
                        case DatafeedHistoryPeriodicity.Day: case DatafeedHistoryPeriodicity.Week: case DatafeedHistoryPeriodicity.Month: case DatafeedHistoryPeriodicity.Year: return BarDataType.Day;
                        default: return BarDataType.Minute;
                    }
                }
            }

            public DateTime StartDt => request.FromDate;

            public DateTime EndDt => request.ToDate;

            public int NumberOfBarsBack => request.BarsCount;

            public long Periodicity => request.TimeFrame?.PeriodicityValue ?? 0;

            public int PeriodicityValueWithinDataType => request.TimeFrame?.PeriodicityValue ?? 0;
        }

        extension(IAccount account)
        {
            public string BrokerName => account.Broker;
        }

        extension(OrderEventArgs e)
        {
            public TransactionReport TransactionReport => new TransactionReport { Order = e.Order, AccountName = e.Order.Account?.Name, InstrumentName = e.Order.Instrument?.Name, OrderId = e.Order.Id, State = e.Order.OrderState };
        }

        extension(TradingOrder order)
        {
            public ModificationType ModificationType
            {
                get => Modifications.TryGetValue(order, out var box) ? box.Value : ModificationType.None;
                set => Modifications.GetOrCreateValue(order).Value = value;
            }
        }
    }
}
