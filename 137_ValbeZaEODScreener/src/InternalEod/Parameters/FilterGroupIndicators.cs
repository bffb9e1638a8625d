/*
 * Filter parameter group whose only member of its own is the display name "Popular Indicators".
 */
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.UserFunctions;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
    internal sealed class FilterGroupIndicators : FilterParametersGroup
    {
        public override string DisplayName
        {
            get { return "Popular Indicators"; }
        }
    }
}
