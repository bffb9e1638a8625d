using ValbeZa.Plugins;

namespace ValbeZa.Helper.TradingManager
{
    /// <summary>
    /// Represents an If/Done Group and encapsulates the <see cref="ITradingOrder"/>s it contains. An If/Done Group is an order that can be
    /// used to reduce transaction time in entry and exit strategies. An If/Done Group allows a trader to stipulate that if the first order
    /// is filled, then the following orders must be placed in the market (i.e.: if the first order is "done").
    /// Example: A trader might enter an If/Done Group buy order for 100 shares of IBM at 70 and an If/Done Group sell order for 100 shares of
    /// MSFT at 50. IBM must be purchased at 70 or better for the MSFT if/Done Group sell order to be placed onto the market.
    /// </summary>
    public sealed class IfDoneGroup: OrdersGroup, IIfDoneGroup
    {
        #region Constructors

        /// <summary>
        /// Parameterless so the group can be created without an id.
        /// </summary>
        public IfDoneGroup()
        {
        }

        /// <summary>
        /// The id argument is not stored by anything shown.
        /// </summary>
        public IfDoneGroup(int id)
        {
        }

        /// <summary>
        /// The group passed in is not read, so this builds an empty group.
        /// </summary>
        public IfDoneGroup(IfDoneGroup ifDoneGroup)
        {

        }
        #endregion
    }
}
