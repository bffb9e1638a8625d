/*
 * Sets two take-profit prices a fixed number of ticks from the entry price, and supplies the share
 * of profit to take at each. GetTargets writes both tick counts and both prices into the
 * TargetFeeder it receives, signing the tick size by trade direction. The four integer inputs are
 * the only state: CloneEscort copies them, and the percentage getters return them unchanged.
 */
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ValmeTor.Base;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValmeTor.TargetEscorts
{
    public class Target_FixTick2Levels : TargetBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInit()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCalculate()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object CloneEscort()
        {
            // The new instance gets the same four input values, so later changes to this escort's
            // inputs do not affect the clone.
            return new Target_FixTick2Levels { TicksToLevel1 = TicksToLevel1, TicksToLevel2 = TicksToLevel2, ProfitPercentageTarget1 = ProfitPercentageTarget1, ProfitPercentageTarget2 = ProfitPercentageTarget2 };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void GetTargets(Setup setup, IPreferenceManager preferenceManger, TargetFeeder targetFeeder)
        {
            // Each level lies its ticks away from the entry, in the trade's direction.
            double tick = (targetFeeder.tradeDirection == TradeDirection.Sell ? -1 : 1) * targetFeeder.strategyFeeder.tickSize;
            targetFeeder.fixTick1 = TicksToLevel1;
            targetFeeder.fixTick2 = TicksToLevel2;
            // Example: a Sell with tick size 0.25, entry 100 and TicksToLevel1 4 gives tick -0.25
            // and targetPrice1 = 100 + 4 × -0.25 = 99; a Buy gives 101.
            targetFeeder.targetPrice1 = targetFeeder.entryPrice + TicksToLevel1 * tick;
            targetFeeder.targetPrice2 = targetFeeder.entryPrice + TicksToLevel2 * tick;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override int GetProfitPercentageTarget1()
        {
            return ProfitPercentageTarget1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override int GetProfitPercentageTarget2()
        {
            return ProfitPercentageTarget2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override int GetRemainingLevels(Setup setup)
        {
            // Reports no remaining levels for any setup.
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool InitializeParameters(object parent, IPreferenceManager preferenceManager, string analyzerSession)
        {
            // The parent, preferences and session are not read, and setup always succeeds.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Validate()
        {
            // Any combination of inputs passes, including zero or negative tick counts and
            // percentages outside 0 to 100.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool CalculateWithTargetDistance()
        {
            // Always false; the prices come from tick counts in GetTargets.
            return false;
        }

        /// <summary>
        /// With 0 ticks the target sits at the entry price, and a negative count places it against
        /// the trade direction. XmlIgnore leaves it out of XML serialization.
        /// </summary>
        [Description("Target is calculated at n initial ticks from the entry")]
        [XmlIgnore]
        [InputParameter]
        public int TicksToLevel1 { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [Description("Target is calculated at n initial ticks from the entry")]
        [XmlIgnore]
        [InputParameter]
        public int TicksToLevel2 { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// GetProfitPercentageTarget1 returns this value as is, with no range check.
        /// </summary>
        [Description("Percentage of the profit which should be taken at this target level")]
        [InputParameter]
        [XmlIgnore]
        public int ProfitPercentageTarget1 { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [Description("Percentage of the profit which should be taken at this target level")]
        [XmlIgnore]
        [InputParameter]
        public int ProfitPercentageTarget2 { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Target_FixTick2Levels()
        {
        }
    }
}
