/*
 * Enumerable group of orders identified by an int Id.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public interface IOrdersIfDoneGroup : IEnumerable<IOrder>
    {
        int Id { get; }
    }
}
