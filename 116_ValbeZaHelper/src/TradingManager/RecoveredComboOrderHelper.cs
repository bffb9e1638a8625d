using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Orders.ComboStrategy;

namespace ValbeZa.Helper.TradingManager
{
    /// <summary>
    /// A combo strategy as it is kept over a restart: its name and id, its instruments' ids, and its orders'
    /// ids with their accounts' ids (one for each order). It lists its orders as recovered orders by id, to be
    /// looked up again.
    /// </summary>
    public sealed class RecoveredComboOrderHelper : IRecoveredComboStrategy
    {
        public RecoveredComboOrderHelper(string name, int id)
        {
            Name = name;
            Id = id;
        }

        public string Name { get; }
        public int Id { get; }
        public List<int> InstrumentsIds { get; } = new List<int>();
        public List<int> OrdersIds { get; } = new List<int>();
        public List<int> AccountIds { get; } = new List<int>();
        public double Price { get; set; }
        public int Quantity { get; set; }

        public IEnumerator<RecoveredOrder> GetEnumerator()
        {
            return OrdersIds.Select((id, i) => new RecoveredOrder { Id = id, Account = AccountIds[i].ToString() }).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
