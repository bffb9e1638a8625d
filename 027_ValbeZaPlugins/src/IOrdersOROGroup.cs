using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Represents an ORO group of orders
    /// </summary>
    public interface IOrdersOROGroup : IEnumerable<IOrder>
    {
        /// <summary>
        /// ORO group of orders, listed by Id.
        /// </summary>
        int Id { get; }
    }
}
