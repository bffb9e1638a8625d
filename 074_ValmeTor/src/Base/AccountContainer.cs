/*
 * Answers account queries for the strategy passed to the constructor: buying power by trade
 * direction, invested amount and trade count by position type, account names, and overall totals.
 * As written, every member returns a fixed result, zero or null, and none of them reads its
 * argument or the stored strategy.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValmeTor.Preferences;

namespace ValmeTor.Base
{
    public class AccountContainer
    {
        private readonly IStrategy strategy;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AccountContainer(IStrategy strategy)
        {
            // The strategy is set once here and the field is readonly, so it cannot be swapped for
            // another afterwards.
            this.strategy = strategy;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetBuyingPowerOnTradeDirection(TradeDirection tradeDirection)
        {
            return 0.0;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetInvestedAmountOnPositionType(PositionType positionType)
        {
            return 0.0;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetTradesCountOnPositionType(PositionType positionType)
        {
            // The trade count comes back as a double, not an integer, so callers comparing it with
            // whole numbers get 0.0 here.
            return 0.0;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> GetAccountNames(bool connectedOnly)
        {
            // Returns null, not an empty list, whether connectedOnly is true or false, so callers
            // that enumerate the result must check for null first.
            return null;
        }
        public double InvestedAmount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }
        }
        public double BuyingPower
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }
        }
        public double BuyingPower2Invest
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Like InvestedAmount and BuyingPower, this property gives 0 on every read.
                return 0;
            }
        }
    }
}
