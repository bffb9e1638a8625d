using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins.Orders;

namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// The community's data on the trading shared into it: how shared orders stand now in the trading manager.
    /// </summary>
    public class ZendaRiaDataService
    {
        private readonly ICore _core;

        public ZendaRiaDataService(ICore core)
        {
            _core = core;
        }

        /// <summary>
        /// The shared orders as the trading manager has them now; an order it no longer has is left out.
        /// </summary>
        public TradingOrdersChanges CompareTradingOrders(IEnumerable<int> orderIds)
        {
            return new TradingOrdersChanges(orderIds.Select(id => _core.TradingManager?.GetOrder(id)).Where(o => o != null).ToList());
        }
    }

    /// <summary>
    /// What a change description shows: the entry order's price, the exit orders' prices, the stop loss, and
    /// whether each shows its shared value beside the present one.
    /// </summary>
    public class OrderUpdateStyle
    {
        public bool ShowChange { get; set; }
        public bool ShowEntryOrderPrice { get; set; }
        public bool ShowExitOrderPrice { get; set; }
        public bool ShowStopLoss { get; set; }
    }

    /// <summary>
    /// The shared orders as they stand now.
    /// </summary>
    public class TradingOrdersChanges
    {
        public TradingOrdersChanges(IList<ITradingOrder> orders)
        {
            Orders = orders;
        }

        public IList<ITradingOrder> Orders { get; }

        /// <summary>
        /// One line a price the style shows, e.g. "Entry: 101.5", "Target: 110", "Stop loss: 95"; with ShowChange
        /// the shared entry price comes first ("Entry: 100 -> 101.5"). The entry order is the shared one (by id),
        /// the others are exits: stop losses or targets. Null without a shared order.
        /// </summary>
        public string GetDescription(OrderInfo sharedEntry, ICore core, OrderUpdateStyle style)
        {
            if (sharedEntry == null)
                return null;
            var lines = new List<string>();
            var entry = Orders.FirstOrDefault(o => o.Id == sharedEntry.Id);
            var sharedPrice = (sharedEntry.Price as FixedPrice)?.Price;
            if (style.ShowEntryOrderPrice && entry != null)
                lines.Add(style.ShowChange && sharedPrice.HasValue ? $"Entry: {sharedPrice} -> {entry.Price}" : $"Entry: {entry.Price}");
            foreach (var exit in Orders.Where(o => o != entry))
            {
                if (exit.IsStopLoss && style.ShowStopLoss)
                    lines.Add($"Stop loss: {exit.StopPrice}");
                else if (!exit.IsStopLoss && style.ShowExitOrderPrice)
                    lines.Add($"Target: {exit.Price}");
            }
            return string.Join("\n", lines);
        }
    }
}
