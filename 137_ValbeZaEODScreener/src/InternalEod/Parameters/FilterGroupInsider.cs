/*
 * Filter parameter group that only overrides its display name, "Insider Movements".
 */
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.UserFunctions;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
    internal class FilterGroupInsider : FilterParametersGroup
    {
        public override string DisplayName => "Insider Movements";
    }
}
