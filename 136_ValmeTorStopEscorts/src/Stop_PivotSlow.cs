using System.Drawing.Design;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.UserCode;
using ValbeZa.UserCode.Messaging;
using ValmeTor.Base;

namespace ValmeTor.StopEscorts
{
    /// <summary>
    /// Stop escort whose initial and updated stop prices both come back as double.NaN; any
    /// comparison against NaN is false.
    /// </summary>
    public class Stop_PivotSlow : StopBase
    {
        private int pivotState;

        protected override void OnInit()
        {
        }

        protected override void OnCalculate()
        {
        }

        public override object CloneEscort()
        {
            return new Stop_PivotSlow();
        }

        protected override double GetInitialStrategyStopPrice(
          IPreferenceManager preferenceManager,
          TradeDirection tradeDirection,
          double entryPrice,
          StrategyFeeder strategyFeeder)
        {
            int num;
            // The feeder is still queried with direction and entry price, but the returned price
            // does not depend on its result.
            strategyFeeder.GetPreferenceSets1(preferenceManager, tradeDirection, entryPrice, out num);
            return double.NaN;
        }

        protected override double GetCurrentStrategyStopPrice(
          double currentStopPrice,
          IPreferenceManager preferenceManager,
          Setup setup,
          StrategyFeeder strategyFeeder)
        {
            int num;
            // Same pattern as the initial stop: the current stop price is passed in, and the
            // returned value ignores the call's result.
            strategyFeeder.GetPreferenceSets3(preferenceManager, currentStopPrice, setup, out num);
            return double.NaN;
        }

        public override bool IsInitialStop()
        {
            return true;
        }

        public override void Reset()
        {
        }
    }
}
