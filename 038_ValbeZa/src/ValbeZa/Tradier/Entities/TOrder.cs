/*
 * Holds one Tradier order, or a complex order whose child orders sit in Legs, with the Tradier
 * string codes for type, side and duration. Instances are built from recovered data, one local
 * ITradingOrder, a pair of them or an order group. Update refreshes an instance in place from a
 * newer broker snapshot of the same order. ResolveLocalOrders links each node to its local
 * ITradingOrder by order number, and GetSystemOrders then uses those links. SetLegs and SetAccount
 * keep the account number shared across the legs, and equality is by reference only.
 */
using ValbeZa.Helper;
using ValbeZa.Plugins;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValbeZa.Tradier.Entities
{
    public partial class TOrder
    {
        #region Properties

        public string OrderNumber
            { get; set; }

        public string Type
            { get; set; }

        public string Symbol
            { get; set; }

        public string OptionSymbol
            { get; set; }

        public string Side
            { get; set; }

        /// <summary>
        /// Quantity - Initial Order Amount
        /// </summary>
        public double Quantity
            { get; set; }

        public string Status
            { get; set; }

        public string ReasonDescription
            { get; set; }

        /// <summary>
        /// day
        /// gtc
        /// pre
        /// post
        /// </summary>
        public string Duration
            { get; set; }

        /// <summary>
        /// Price - Limit Price
        /// </summary>
        public double Price
            { get; set; }

        public double StopPrice
            { get; set; }

        /// <summary>
        /// AvgFillPrice - Filled Price
        /// </summary>
        public double AvgFillPrice
            { get; set; }

        /// <summary>
        /// ExecQuantity - Filled Amount
        /// </summary>
        public double ExecQuantity
            { get; set; }

        /// <summary>
        /// LastFillPrice - Last Price
        /// </summary>
        public double LastFillPrice
            { get; set; }

        /// <summary>
        /// LastFillQuantity - Last Amount
        /// </summary>
        public double LastFillQuantity
            { get; set; }

        public double RemainingQuantity
            { get; set; }

        public DateTime CreateDate
            { get; set; }

        public DateTime TransactionDate
            { get; set; }

        public string Class
            { get; set; }

        public string OptionType
            { get; set; }

        public string ExpirationDate
            { get; set; }

        public char Exch
            { get; set; }

        public char ExecExch
            { get; set; }

        public double LastPrice
            { get; set; }

        public double LastQuantity
            { get; set; }

        public int NumLegs
            { get; set; }

        public ITradingOrder AgenaOrder
            { get; set; }

        public TOrder[] Legs
            { get; private set; }

        /// <summary>
        /// True as soon as any one of the four status checks holds.
        /// </summary>
        public bool IsClosed => this.IsFilled() || this.IsCanceled() || this.IsReplaced() || this.IsRejected();

        /// <summary>
        /// Class is assigned only in Update, so an object made by a constructor reports false here
        /// until a broker snapshot has been copied in, even when its Type is "multileg".
        /// </summary>
        public bool IsComplex => !String.IsNullOrEmpty(this.OrderNumber) && (this.Class == "multileg" || this.Class == "oco");

        public bool IsOco { get; set; }

        /// <summary>
        /// Set only through SetLegs, which takes it from the first leg that has one, or through
        /// SetAccount.
        /// </summary>
        public string AccountNumber { get; private set; }

        #endregion Properties

        #region Constructors

        internal TOrder()
        {
        }

        public TOrder(string orderNumber)
        {
            this.OrderNumber = orderNumber;
        }

        /// <summary>
        /// The stored numeric codes are cast back to the local enums and then mapped to Tradier
        /// strings.
        /// </summary>
        public TOrder(RecoveredOrder order)
        {
            this.OrderNumber = order.OrderNumber;
            this.Type = ((OrderTypes)order.Type).GetTradierOrderType();
            this.Symbol = order.Symbol;
            this.OptionSymbol = order.OptionSymbol;
            this.Side = ((OrderSides)order.Side).GetTradierOrderSide(Class == "option");
            this.Quantity = order.Quantity;
            this.Duration = ((OrderDurations)order.Duration).GetTradierOrderDuration();
            this.Price = order.Price;
            this.StopPrice = order.StopPrice;
            this.CreateDate = order.CreateDate;
        }

        /// <summary>
        /// OrderNumber and AgenaOrder stay null here, so IsEqual(string) cannot match this object
        /// until a number is assigned.
        /// </summary>
        public TOrder(ITradingOrder order)
        {
            Type = order.Type.GetTradierOrderType();
            Symbol = order.Instrument.Symbol;
            Side = order.OrderSide.GetTradierOrderSide(order.Instrument.IsStock);
            Quantity = order.Quantity;
            Duration = order.Duration.GetTradierOrderDuration();
            Price = order.LimitPrice;
            StopPrice = order.StopPrice;
        }

        /// <summary>
        /// The symbol comes from the first order with an instrument, or from the second one; if
        /// neither has an instrument, it becomes "-". No OrderNumber is set, and SetLegs fixes the
        /// leg order.
        /// </summary>
        public TOrder(ITradingOrder order1, ITradingOrder order2, bool isOco)
        {
            var symbol1 = order1.Instrument?.Symbol;
            var symbol2 = order2.Instrument?.Symbol;
            var symbol = symbol1 ?? symbol2 ?? "-";

            Type = "multileg";
            Symbol = symbol;
            IsOco = isOco;

            SetLegs(new TOrder(order1), new TOrder(order2));
        }

        public TOrder(IOrdersGroup orderGroup)
        {
            if (!orderGroup.Orders.Any())
                throw new ArgumentException("Order group is empty");

            var symbol = orderGroup.Main.Instrument?.Symbol ?? "-";
            // Every order is checked against the main order's symbol, including orders with no
            // instrument, whose symbol counts as null.
            if (orderGroup.Orders.Any(x => x.Instrument?.Symbol != symbol))
                throw new ArgumentException("Tradier doesn't have multi-symbol complex order support in this plugin");

            // For example, orders "11" and "12" give "(11, 12)".
            OrderNumber = "(" + String.Join(", ", orderGroup.Orders.Select(x => x.OrderNumber)) + ")";
            Type = "multileg";
            Symbol = symbol;
            // This is true only when every order's type lies after Limit in OrderTypes. Any Limit
            // order, or any type before Limit, makes it false.
            IsOco = orderGroup.Orders.All(x => x.Type > OrderTypes.Limit);

            // The legs keep the group's order here, unlike SetLegs, and no account is copied.
            Legs = orderGroup.Orders.Select(x => new TOrder(x)).ToArray();
        }

        #endregion Constructors

        #region Methods

        public bool Update(TOrder order)
        {
            // The JSON form is captured first, so the return value reports whether any copied
            // field changed what ToJson produces.
            var el = this.ToJson();

            // OrderNumber, AgenaOrder, AccountNumber and IsOco are not copied, so the local
            // identity and links survive the refresh.
            this.Class = order.Class;
            this.OptionType = order.OptionType;
            this.CreateDate = order.CreateDate;
            this.TransactionDate = order.TransactionDate;
            this.Type = order.Type;
            this.Status = order.Status;
            this.Symbol = order.Symbol;
            this.ExpirationDate = order.ExpirationDate;
            this.Side = order.Side;
            this.Quantity = order.Quantity;
            this.Duration = order.Duration;
            this.Price = order.Price;
            this.StopPrice = order.StopPrice;
            this.RemainingQuantity = order.RemainingQuantity;
            this.OptionSymbol = order.OptionSymbol;
            this.ExecQuantity = order.ExecQuantity;
            this.AvgFillPrice = order.AvgFillPrice;
            this.LastFillPrice = order.LastFillPrice;
            this.LastFillQuantity = order.LastFillQuantity;
            this.Exch = order.Exch;
            this.ExecExch = order.ExecExch;
            this.LastPrice = order.LastPrice;
            this.LastQuantity = order.LastQuantity;
            this.NumLegs = order.NumLegs;
            this.ReasonDescription = order.ReasonDescription;
            // When this object has no legs, it adopts the incoming ones. When it has legs, they
            // are merged with the incoming legs, and a snapshot without legs leaves the existing
            // legs alone.
            if (this.Legs == null)
                this.Legs = order.Legs;
            else if (order.Legs != null)
                this.Legs = this.Legs.Update(order.Legs);

            return el != this.ToJson();
        }

        /// <summary>
        /// A null OrderNumber never matches, not even a null argument.
        /// </summary>
        public bool IsEqual(string orderNumber) => this.OrderNumber != null && this.OrderNumber == orderNumber;

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, this is a reference match or a non-null number
        /// match.
        /// </summary>
        public bool IsEqual(ITradingOrder order) => this.AgenaOrder == order ||
                                                    this.OrderNumber != null &&
                                                    this.OrderNumber == order.OrderNumber;

        public void SetLegs(TOrder order1, TOrder order2)
        {
            // A call leg gets the key 1, and any other leg gets 0, including one with a null
            // OptionType. Non-call legs therefore sort first.
            int getOptionLegOrder(TOrder x1) => x1.OptionType?.ToLowerInvariant() == OptionRight.Call.ToLower() ? 1 : 0;
            // The strike is parsed from the characters after index 10. A null symbol, or one of 10
            // or fewer characters, counts as strike 0.
            double getStrike(TOrder x) => x.OptionSymbol == null || x.OptionSymbol.Length <= 10 ? 0 : double.Parse(x.OptionSymbol.Substring(10));
            int compareStrikes(TOrder x, TOrder y) => getStrike(x).CompareTo(getStrike(y));
            // The legs are sorted by the call/non-call key first and then by ascending strike.
            Legs = new[] { order1, order2 }
                .OrderBy(getOptionLegOrder)
                .ThenBy(x => x, Comparer<TOrder>.Create(compareStrikes))
                .ToArray();
            // The value stays null when no leg has an account.
            AccountNumber = Legs.Select(x => x.AccountNumber).FirstOrDefault(x => x != null);
        }

        public string GetAccount()
        {
            return AccountNumber;
        }

        public void SetAccount(string accountNumber)
        {
            AccountNumber = accountNumber;
            // Each leg receives the account through its own SetAccount call, so nested legs are
            // updated too.
            Legs?.ToList().ForEach(x => x.SetAccount(accountNumber));
        }

        public void ResolveLocalOrders(Func<string, ITradingOrder> func)
        {
            // A lookup happens only for an unlinked node with a number. If func returns null, the
            // node stays unlinked and the next call tries again.
            var exist = this.AgenaOrder == null && this.OrderNumber != null;
            if (exist)
                this.AgenaOrder = func(this.OrderNumber);

            // Nodes without legs stop here, and the legs of the rest are resolved recursively.
            if (!(this.Legs?.Length > 0))
                return;

            foreach (var leg in this.Legs)
                leg.ResolveLocalOrders(func);
        }

        /// <summary>
        /// Returns system local orders created by strategies or by human operator
        /// </summary>
        public TOrder[] GetSystemOrders()
        {
            // A numbered order returns itself only when its linked local order has an Id.
            // Otherwise the result is null, even when it has legs.
            if (this.OrderNumber != null) // it's a single order with Token OrderNumber assigned
                return this.AgenaOrder?.Id == null ? null : new TOrder[] { this }; // it's a real order with Token Id assigned

            // For an unnumbered order, the legs are returned only when every leg is linked to a
            // local order with an Id. If any leg is missing one, the result is null.
            return this.Legs?.Length > 0 && this.Legs.All(l => l.AgenaOrder?.Id != null) ? this.Legs : null;
        }

        #endregion Methods

        #region System Overriden method

        public override int GetHashCode()
        {
            // Each instance keeps its own identity, so distinct TOrder objects hash and compare
            // separately.
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Two objects with the same OrderNumber are still different keys in hashed
            // collections, so IsEqual is the way to match by number.
            return ReferenceEquals(this, obj);
        }

        #endregion System Overriden method
    }
}
