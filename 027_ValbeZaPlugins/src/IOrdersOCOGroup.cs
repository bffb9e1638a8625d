using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Represents an OCO group of orders
    /// </summary>
    public interface IOrdersOCOGroup : IEnumerable<IOrder>
    {
        /// <summary>
        /// One-cancels-other group; filling one order cancels the rest.
        /// </summary>
        int Id { get; }
    }
}
