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
    /// Stop escort on the slow pivots: the stop lies one tick beyond the nearest pending swing low
    /// (long) or swing high (short) of the slow swing handler.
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
            return GetPivotStop(tradeDirection, entryPrice, strategyFeeder);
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
            // The stop trails the slow pivots under (over) the last close and never moves against
            // the trade.
            double stop = GetPivotStop(setup.tradeDirection, strategyFeeder.Close[0], strategyFeeder);
            if (currentStopPrice == 0 || stop == 0)
                return stop == 0 ? currentStopPrice : stop;
            return setup.tradeDirection == TradeDirection.Sell ? System.Math.Min(currentStopPrice, stop) : System.Math.Max(currentStopPrice, stop);
        }

        /// <summary>
        /// The pivot stop of the feeder's slow swing handler, or, without one, of the escort's own
        /// bars' swings at the slow sensibility (21, CascadedPivots'); 0 when there is no pivot.
        /// </summary>
        private double GetPivotStop(TradeDirection tradeDirection, double basePrice, StrategyFeeder strategyFeeder)
        {
            var swings = strategyFeeder.swingHandlerSlow ?? SwingHandler(21, 21);
            int index;
            return tradeDirection == TradeDirection.Sell
                ? GetShortPivotStop(strategyFeeder, basePrice, swings, out index)
                : GetLongPivotStop(strategyFeeder, basePrice, swings, out index);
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
