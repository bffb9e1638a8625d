using System;

namespace ValbeZa.Plugins.Orders
{
    /// <summary>
    /// Represents an order warning target.
    /// </summary>
    [Flags]
    public enum OrderWarningTarget
    {
        /// <summary>
        /// Members take implicit values in declaration order.
        /// </summary>
        Quantity,
        Price,
        Name,
    }
}
