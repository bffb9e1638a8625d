using System;
using System.ComponentModel;

using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Helper;

using ValmeTor.Base;
using ValmeTor.StopEscorts;

namespace ValmeTor.StopEscorts
{
    /// <summary>
    /// Stop based on Super Trend Indicator
    /// </summary>
    public class Stop_SuperTrend : StopBase
    {

        #region Private Variables

        /// <summary>
        /// Defaults for the input grid: ATR mode, period 10, multiplier 3.00, SMA smoothing type,
        /// smoothing period 0.
        /// </summary>
        SuperTrendMAType _maType     = SuperTrendMAType.SMA;
        SuperTrendMode _mode         = SuperTrendMode.ATR;
        int _length                  = 10;
        double _multiplier           = 3.00;
        int _smooth                  = 0;

        #endregion

        protected override void OnCalculate() {

        }
        public override object CloneEscort() { return null; }
        protected override bool InitializeParameters(object parent, IPreferenceManager preferenceManager, string analyzerSession) { return true; }
        protected override double GetInitialStrategyStopPrice(IPreferenceManager preferenceManager, TradeDirection tradeDirection, double entryPrice, StrategyFeeder strategyFeeder) { return 0; }
        protected override double GetCurrentStrategyStopPrice(double currentStopPrice, IPreferenceManager preferenceManager, Setup setup, StrategyFeeder strategyFeeder) { return 0; }

        #region Methods

        double CalculateStop_Long() { return 0; }
        double CalculateStop_Short() { return 0; }
        /// <summary>
        /// Returning true reports this escort as usable for the initial stop, not only for trailing
        /// an existing one.
        /// </summary>
        public override bool IsInitialStop() { return true; }

        #endregion

        #region Input Parameters
        /// <summary>
        /// The numeric prefixes in the DisplayName values set the order in which the parameters are
        /// listed, so keep them unique and in sequence when adding a parameter.
        /// </summary>
        [InputParameter]
        [Description("Moving Average Type for smoothing")]
        [DisplayName("04. Moving Average Type")]
        [TypeConverter(typeof(ValbeZa.Custom.SuperTrendMAType))]
        public ValbeZa.Custom.SuperTrendMAType MaType
        {
            get { return _maType; }
            set { }
        }
        [TypeConverter(typeof(ValbeZa.Custom.SuperTrendMode))]
        [DisplayName("01. SuperTrend Mode")]
        [Description("SuperTrendMode")]
        [InputParameter]
        public ValbeZa.Custom.SuperTrendMode StMode
        {
            get { return _mode; }
            set { }
        }

        [DisplayName("02. Period")]
        [InputParameter]
        [Description("ATR/DT Period")]
        public int Length
        {
            get { return 0; }
            set { }
        }

        [DisplayName("03. Multiplier")]
        [InputParameter]
        [Description("ATR Multiplier")]
        public double Multiplier
        {
            get { return 0; }
            set { }
        }

        [DisplayName("05. SmoothingPeriod (MA)")]
        [InputParameter]
        [Description("Smoothing Period")]
        public int Smooth
        {
            get { return 0; }
            set { }
        }

        #endregion
    }
}
