/*
 * Declares the internal sealed PositionCloseOrder class in the backtesting namespace.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.Backtesting;
using Utils = ValbeZa.Plugins.Utils.Utils;

namespace ValbeZa.API.Backtesting
{
    internal sealed class PositionCloseOrder
    {
    }
}
