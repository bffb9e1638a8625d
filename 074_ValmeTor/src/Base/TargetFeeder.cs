/*
 * Carries the inputs for up to three trade targets as public fields: a size, price and fixed tick
 * count for each target. It also holds entry, stop and current prices, position size, direction, a
 * button color, and references to a strategy feeder, swing handler and account. Only Account is
 * set by the constructor; every other field stays at zero, null or its default until a caller
 * assigns it.
 */
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValmeTor.PreferenceManager;
using System.Drawing;
using System.Runtime.CompilerServices;
using ValbeZa.Helper;

namespace ValmeTor.Base
{
    public class TargetFeeder
    {
        public int targetSize1 = 0, targetSize2 = 0, targetSize3 = 0;
        public double targetPrice1 = 0, targetPrice2 = 0, targetPrice3 = 0;
        public int fixTick1 = 0, fixTick2 = 0, fixTick3 = 0;
        public System.Drawing.Color buttonColor;
        public StrategyFeeder strategyFeeder;
        public double entryPrice;
        public double stopPrice;
        public double currentPrice;
        public int positionSize;
        public TradeDirection tradeDirection;
        public SwingHandler swingHandler;
        public TEAccount Account;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TargetFeeder(TEAccount account)
        {
            Account = account;
        }
    }
}
