/*
 * A list of recovered orders with a price and quantity, whose equality and hash code both come
 * from one string built from the price, the quantity and the text of every order in list order.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.Orders.ComboStrategy;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace ValbeZa.Helper.TradingManager
{
	public sealed class RecoveredComboStrategy : List<RecoveredOrder>, IRecoveredComboStrategy
	{
		public RecoveredComboStrategy()
			: base() { }

		public RecoveredComboStrategy(IEnumerable<RecoveredOrder> comboStrategyOrders)
			: base(comboStrategyOrders) { }

		public new void Add(RecoveredOrder order) => base.Add(order);

		public double Price { get; set; }
		public int Quantity { get; set; }
		public override int GetHashCode() => ToString().GetHashCode();
		public override bool Equals(object obj) => obj is RecoveredComboStrategy obj2 && Equals(obj2);
		public bool Equals(RecoveredComboStrategy obj) => obj != null && ToString() == obj.ToString();
		/// <summary>
		/// The parts are joined with no separator: Price 1.5, Quantity 2 and orders printing A and
		/// B give 1.52AB.
		/// </summary>
		public override string ToString() => $"{Price}{Quantity}" + string.Join("", this.Select(x => x.ToString()));
	}
}
