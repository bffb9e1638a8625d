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

        protected override double GetInitialStrategyStopPrice(IPreferenceManager preferenceManager, TradeDirection tradeDirection, double entryPrice, StrategyFeeder strategyFeeder)
        {
            // Always returns zero regardless of direction, entry price or feeder.
            return 0;
        }

        protected override double GetCurrentStrategyStopPrice(double currentStopPrice, IPreferenceManager preferenceManager, Setup setup, StrategyFeeder strategyFeeder)
        {
            // Always returns zero and ignores the current stop price passed in.
            return 0;
        }

        public override void Reset()
        {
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
