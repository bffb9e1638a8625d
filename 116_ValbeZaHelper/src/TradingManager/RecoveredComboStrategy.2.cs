/*
 * Collects the recovered orders of one combo strategy and tracks their order numbers in a sorted
 * set that defines the strategy's identity. Add requires each order to have an option instrument
 * and a non-blank order number not yet present, then links the order back to this strategy.
 * Equality, hashing and ToString all use the sorted numbers, so the same numbers added in any
 * order give equal strategies.
 */
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Orders.ComboStrategy;

namespace ValbeZa.Helper.TradingManager
{
    public sealed class RecoveredComboStrategy : List<RecoveredOrder>, IRecoveredComboStrategy, System.IEquatable<RecoveredComboStrategy>
    {
        #region Variables, Properties
        public double Price { get; set; }

        public int Quantity { get; set; }

        private readonly SortedSet<string> _sortedSet = new SortedSet<string>();
        #endregion

        #region Constructors
        public RecoveredComboStrategy()
        {
        }

        public RecoveredComboStrategy(IEnumerable<RecoveredOrder> comboStrategyOrders)
        {
            if (comboStrategyOrders == null)
                throw new System.ArgumentNullException(nameof(comboStrategyOrders));

            foreach (RecoveredOrder o in comboStrategyOrders)
                Add(o);
        }
        #endregion

        #region IComboStrategyBasics implementation
        /// <summary>
        /// This hides List.Add rather than overriding it, so a call through a
        /// List&lt;RecoveredOrder&gt; reference runs the base method and skips these checks.
        /// </summary>
        public void Add(RecoveredOrder order)
        {
            if (order?.Instrument == null || !order.Instrument.HasOptionInfo)
                throw new System.ArgumentException(nameof(Instrument));

            if (string.IsNullOrWhiteSpace(order.OrderNumber))
                throw new System.ArgumentException(nameof(order.OrderNumber));

            // SortedSet.Add returns false for a number already present, and that duplicate is
            // rejected before the order is touched.
            if (!_sortedSet.Add(order.OrderNumber))
                throw new System.ArgumentException(nameof(order.OrderNumber));

            order.ComboStrategy = this;

            base.Add(order);
        }
        #endregion

        #region Object overrides
        public override int GetHashCode()
        {
            // Hashes the numbers in sorted order, so it agrees with Equals. For example, a single
            // number s gives 17 * 31 + s.GetHashCode().
            int hash = 17;
            foreach (string s in _sortedSet)
                hash = unchecked(hash * 31 + s.GetHashCode());
            return hash;
        }

        public override bool Equals(object obj)
        {
            var strat = obj as RecoveredComboStrategy;
            return strat != null && Equals(strat);
        }

        public bool Equals(RecoveredComboStrategy obj)
        {
            // Compares only the order numbers element by element, so Price and Quantity do not
            // affect equality.
            return obj != null && _sortedSet.SequenceEqual(obj._sortedSet);
        }

        public override string ToString()
        {
            // Lists numbers in sorted order, so numbers added as "B" then "A" print as "A, B".
            return string.Join(", ", _sortedSet);
        }
        #endregion
    }
}
