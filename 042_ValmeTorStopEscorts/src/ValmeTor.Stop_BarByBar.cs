/*
 * Sets trade stop prices from the extreme of recent bars: highs for a sell and lows otherwise. The
 * initial stop uses one bar span, and later updates use a soft or a hard span depending on whether
 * a position is open. Each update only moves an existing stop in the trade's favour. The three
 * spans are settable integer parameters, and cloning copies all three.
 */
using ValmeTor.Base;
using ValbeZa.Plugins;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.UserCode;
using ValbeZa.Custom;
using ValbeZa.Helper;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;

// USER NAMESPACES - BEGIN
using System.Runtime.CompilerServices;
using ValbeZa.API;
using System;



// USER NAMESPACES - END

namespace ValmeTor.StopEscorts
{
    public class Stop_BarByBar : StopBase
    {
        /// <summary>
        /// Bar spans passed to GetBarStop; they stay 0 until the properties set them.
        /// </summary>
        private int _barsBackInitialStop;
        private int _barsBackSoftTrail;
        private int _barsBackHardTrail;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object CloneEscort()
        {
            // A clone carries over only the three spans, set through their properties.
            return new Stop_BarByBar { BarsBackInitialStop = BarsBackInitialStop, BarsBackSoftTrail = BarsBackSoftTrail, BarsBackHardTrail = BarsBackHardTrail };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool InitializeParameters(object parent, IPreferenceManager preferenceManger, string analyzerSession)
        {
            // No values are read from the preference manager, so initialization always succeeds.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override double GetInitialStrategyStopPrice(IPreferenceManager preferenceManger, TradeDirection tradeDirection, double entryPrice, StrategyFeeder strategyFeeder)
        {
            // The initial stop comes from the bars alone; entryPrice does not affect it.
            return GetBarStop(tradeDirection, _barsBackInitialStop, strategyFeeder);
        }

        /// <summary>
        /// The lowest low (long) or highest high (short) of the last barsBack bars.
        /// </summary>
        private static double GetBarStop(TradeDirection tradeDirection, int barsBack, StrategyFeeder strategyFeeder)
        {
            // Any direction other than Sell is handled as a long, taking lows.
            return tradeDirection == TradeDirection.Sell
                ? strategyFeeder.High.GetHighestValue(strategyFeeder.High.Count, barsBack)[0]
                : strategyFeeder.Low.GetLowestValue(strategyFeeder.Low.Count, barsBack)[0];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override double GetCurrentStrategyStopPrice(double currentStopPrice, IPreferenceManager preferenceManger, Setup setup, StrategyFeeder strategyFeeder)
        {
            // The soft trail runs before the position is filled, the hard trail once it is; the stop
            // only moves in the trade's favour.
            var stop = GetBarStop(setup.tradeDirection, strategyFeeder.hasOpenPosition ? _barsBackHardTrail : _barsBackSoftTrail, strategyFeeder);
            // Zero means no stop is set yet; without this, a sell would keep Min(0, stop) = 0.
            if (currentStopPrice == 0)
                return stop;
            // Example long: current 100, new bar stop 98 gives Max = 100, so the stop holds; a new
            // stop of 101 would raise it to 101.
            return setup.tradeDirection == TradeDirection.Sell ? Math.Min(currentStopPrice, stop) : Math.Max(currentStopPrice, stop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool IsInitialStop()
        {
            // Returns true regardless of state.
            return true;
        }

        /// <summary>
        /// XmlIgnore keeps these spans out of XML serialization, so copies get their values through
        /// CloneEscort.
        /// </summary>
        [InputParameter]
        [Description("Lowest/highest bar within this bar span")]
        [XmlIgnore()]
        public int BarsBackInitialStop
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _barsBackInitialStop;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _barsBackInitialStop = value; }
        }

        [XmlIgnore()]
        [InputParameter]
        [Description("Lowest/highest bar within this bar span")]
        public int BarsBackHardTrail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _barsBackHardTrail;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _barsBackHardTrail = value; }
        }

        [XmlIgnore()]
        [InputParameter]
        [Description("Lowest/highest bar within this bar span")]
        public int BarsBackSoftTrail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _barsBackSoftTrail;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _barsBackSoftTrail = value; }
        }
    }
}
