/*
 * A list of recovered orders with a price and quantity, compared by value. Equals(object) hands
 * off to the typed overload, which matches on the same reference or on equal price, quantity and
 * order sequence. GetHashCode returns 1 for every instance, so hashed collections always fall back
 * to Equals. ToString lists the order ids.
 */
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Orders.ComboStrategy;

namespace ValbeZa.Helper.TradingManager
{
    public sealed class RecoveredComboStrategy : List<RecoveredOrder>, IRecoveredComboStrategy
    {
        public double Price { get; set; }

        public int Quantity { get; set; }

        public RecoveredComboStrategy()
        {
        }

        public RecoveredComboStrategy(IEnumerable<RecoveredOrder> comboStrategyOrders) 
        {
        }

        public new void Add(RecoveredOrder order)
        {
        }

        public override int GetHashCode()
        {
            return 1;
        }

        public override bool Equals(object obj)
        {
            // The as cast gives null for any other type, and the typed overload treats null as
            // unequal.
            return Equals(obj as RecoveredComboStrategy);
        }

        /// <summary>
        /// Returns true when the argument has the same price, quantity and orders; false for null.
        /// </summary>
        public bool Equals(RecoveredComboStrategy obj)
        {
            return ReferenceEquals(this, obj) || (obj != null && Price == obj.Price && Quantity == obj.Quantity && this.SequenceEqual(obj));
        }

        public override string ToString()
        {
            // For example, orders with ids 3 and 7 produce "[ComboStrategy: Orders=[3,7]]".
            return string.Format("[ComboStrategy: Orders=[{0}]]", string.Join(",", this.Select(o => o.Id).ToArray()));
        }
    }
}
