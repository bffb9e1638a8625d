using ValbeZa.Plugins;

namespace ValbeZa.Helper.TradingManager
{
    /// <summary>
    /// Represents an One-Cancels-the-Other-Group (OCO) and encapsulates the <see cref="ITradingOrder"/>s it contains. OCO orders are considered a
    /// group of orders. The OCO Group is an order which contains a group of individual orders, submitted simultaneously to the market.
    /// </summary>
    public sealed class OCOGroup: OrdersGroup, IOCOGroup
    {
        #region Constructors

        public OCOGroup()
        {
        }

        /// <summary>
        /// The id argument is not kept in this constructor.
        /// </summary>
        public OCOGroup(int id)
        {
        }

        /// <summary>
        /// Nothing from the given group is copied here.
        /// </summary>
        public OCOGroup(OCOGroup ocoGroup)
        {
        }

        #endregion
    }
}
