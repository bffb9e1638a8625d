/*
 * Filter parameter group whose only member of its own is the display name "Price Movements".
 */
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.UserFunctions;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
    internal sealed class FilterGroupPriceMove : FilterParametersGroup
    {
        public override string DisplayName
        {
            get { return "Price Movements"; }
        }
    }
}
