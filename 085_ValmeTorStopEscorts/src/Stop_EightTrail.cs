using System.ComponentModel;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValmeTor.Base;

namespace ValmeTor.StopEscorts
{
    public class Stop_EightTrail : StopBase 
    {

        #region Private runtime variables

        private bool initialized;
        private bool barByBarStart = true;

        private DoubleSeries HMA;

        #endregion

        #region Initialization, Resetting and Cloning

        /// <summary>
        /// Called on initialization
        /// </summary>
        protected override void OnInit()
        {
            
        }

        /// <summary>
        /// Standard constructor
        /// </summary>
        public Stop_EightTrail()
            : base()
		{
		}

        protected override void OnCalculate()
        {
        }

        public override object CloneEscort()
        {
            return new Stop_EightTrail { BarByBarStart = BarByBarStart };
        }

        protected override bool InitializeParameters(object parent, IPreferenceManager preferenceManager, string analyzerSession)
        {
            // Always reports success without reading the parent, preferences or session.
            return true;
        }

        /// <summary>
        /// The bar by bar start puts the stop at the last bar's low (long) or high (short); else the
        /// stop starts at the SMA 8 of the closes.
        /// </summary>
        protected override double GetInitialStrategyStopPrice(IPreferenceManager preferenceManager, TradeDirection tradeDirection, double entryPrice, StrategyFeeder strategyFeeder)
        {
            initialized = false;
            HMA = new DoubleSeries(strategyFeeder.Close);
            if (barByBarStart)
                return tradeDirection == TradeDirection.Sell ? strategyFeeder.High[0] : strategyFeeder.Low[0];
            return HMA.SMA(0, 8);
        }

        /// <summary>
        /// Bar by bar until a bar lies wholly beyond the SMA 8 on the trade's side (its low above it,
        /// long; its high below it, short), then the SMA 8; the stop never moves against the trade.
        /// </summary>
        protected override double GetCurrentStrategyStopPrice(double currentStopPrice, IPreferenceManager preferenceManager, Setup setup, StrategyFeeder strategyFeeder)
        {
            HMA = new DoubleSeries(strategyFeeder.Close);
            double sma = HMA.SMA(0, 8);
            bool isShort = setup.tradeDirection == TradeDirection.Sell;
            if (!barByBarStart || (isShort ? strategyFeeder.High[0] < sma : strategyFeeder.Low[0] > sma))
                initialized = true;
            double stop = initialized ? sma : isShort ? strategyFeeder.High[0] : strategyFeeder.Low[0];
            if (currentStopPrice == 0)
                return stop;
            return isShort ? System.Math.Min(currentStopPrice, stop) : System.Math.Max(currentStopPrice, stop);
        }

        public override void Reset()
        {
            initialized = false;
        }

        public override bool IsInitialStop()
        {
            // Always true, so this escort always reports itself as an initial stop.
            return true;
        }

        #endregion

        #region Input parameters

        /// <summary>
        /// Possibility to specify whether or not the stop shall start bar by bar until it fully broke a single bar
        /// or if the stop value is initialized with the moving average
        /// </summary>
        [Description("Forces the stop to start with a bar by bar stop until the SMA 8 was fully broken by a bar. If this value is set to false, the stop starts with a precalculated moving average")]
        [InputParameter]
        public bool BarByBarStart
        {
            get
            {
                return barByBarStart;
            }
            set
            {
                barByBarStart = value;
            }
        }

        #endregion
    }
}
