using System.Collections.Generic;
using System.ComponentModel;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Represents a base OCO, OIF, OCOBO groups of orders
    /// </summary>
    public interface IOrdersGroup : IEnumerable<ITradingOrder>
    {
        /// <summary>
        /// Id and IsClosed tell the group; PriceAlerts holds alerts attached to the group and is
        /// hidden in property grids.
        /// </summary>
        int Id { get; }
        bool IsClosed { get; }
        [Browsable(false)]
        IList<IPriceAlert> PriceAlerts { get; }

        /// <summary>
        /// Checks whether the order belongs to this group.
        /// </summary>
        bool Contains(ITradingOrder order);
    }
}
