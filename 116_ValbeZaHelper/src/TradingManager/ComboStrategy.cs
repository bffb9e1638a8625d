
using ValbeZa.Plugins;
using ValbeZa.Plugins.Orders.ComboStrategy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValbeZa.Helper.TradingManager
{
    /// <summary>
    /// Represent a group of orders, typically with same instrument and account, that belong together.
    /// ComboStrategy (ComboOrder) class store individual order id's, order's prices and total quantity
    /// for all orders in the group, as well as ComboStrategy's quote, quantity and total quantity.
    /// </summary>
    public sealed class ComboStrategy : OrdersGroup, IComboStrategy
    {
        /// <summary>
        /// Net price for the whole strategy (combo order).
        /// </summary>
        public double Price => _price;

        /// <summary>
        /// Combo strategy (combo order) quantity.
        /// </summary>
        public int Quantity => _quantity;
        /// <summary>
        /// Price and quantity are fixed at construction and are not derived from the member orders.
        /// </summary>
        private readonly double _price;
        private readonly int _quantity;


        #region ctors

        /// <summary>
        /// Initializes a new instance of the <see cref="ComboStrategy"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="price">The price.</param>
        /// <param name="quantity">The quantity.</param>
        public ComboStrategy(int id, double price = 0, int quantity = 0) : base(id)
        {
            _price = price;
            _quantity = quantity;
        }


        /// <summary>
        /// Clones the specified combo strategy.
        /// </summary>
        /// <param name="comboStrategy">The combo strategy.</param>
        public ComboStrategy(ComboStrategy comboStrategy) :
            base(comboStrategy)
        {
            _price = comboStrategy._price;
            _quantity = comboStrategy._quantity;
        }
        #endregion

        #region public API

        /// <summary>Adds the specified order.</summary>
        /// <param name="order">The order.</param>
        public void Add(ITradingOrder order)
        {
            // Orders are stored by the base group; the net price and quantity are not recalculated
            // when orders are added.
            AddOrder(order);
        }


        /// <summary>
        /// Converts to the "recovery" version, which is used for persisting into file, during e.g. program close.
        /// </summary>
        /// <returns>The combo strategy to be persisted during application shutdown.</returns>
        public IRecoveredComboStrategy ToRecovered()
        {
            // The recovered form keeps only ids, so orders and instruments must be looked up again
            // by id when the strategy is restored.
            var recovered = new RecoveredComboOrderHelper(Name, Id);
            recovered.InstrumentsIds.AddRange(AllInstruments().Select(i => i.Id));
            recovered.OrdersIds.AddRange(this.Select(i => i.Id));
            // One account id is added per order, so duplicates appear when several orders share an
            // account and the list stays parallel to OrdersIds.
            recovered.AccountIds.AddRange(this.Select(i => i.AccountId));
            return recovered;
        }


        #endregion

        #region Equality
        /// <summary>
        /// Determines whether the specified <see cref="Object" />, is equal to this instance.
        /// Basic equality: both id's must be equal (important!)
        /// plus all orders and instruments must be equal.
        /// </summary>
        /// <param name="obj">The <see cref="Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Exact type match is required, so a derived or base OrdersGroup instance never equals
            // a ComboStrategy.
            if (GetType() != obj.GetType()) return false;
            return Equals((ComboStrategy)obj);
        }

        /// <summary>
        /// Basic Equality of ComboStrategy object:
        /// both id's must be equal (important!)
        /// plus all orders and instruments must be equal.
        /// </summary>
        private bool Equals(ComboStrategy other)
        {
            // The counts are checked first so that the index-based loops below cannot run past the
            // end of the other list.
            if (SymbolsIds.Count != other.SymbolsIds.Count ||
                Count != other.Count) return false;

            if (!Id.Equals(other.Id))
                return false;

            // Instruments and orders are compared position by position, so two strategies holding
            // the same items in a different order are not equal.
            var sim1 = AllInstruments().ToList();
            var sim2 = other.AllInstruments().ToList();

            for (int i = 0; i < sim1.Count; i++)
            {
                if (!sim1[i].Equals(sim2[i]))
                    return false;
            }

            var ord1 = this.ToList();
            var ord2 = other.ToList();

            for (int i = 0; i < ord1.Count; i++)
            {
                if (!ord1[i].Equals(ord2[i]))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object" />.
        /// </returns>
        public override int GetHashCode() => Id;
        #endregion

    }
}
