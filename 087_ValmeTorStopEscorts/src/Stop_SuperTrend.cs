/*
 * Places a trade's stop on a Super Trend indicator line built from five settings: mode, period,
 * multiplier, moving-average type and smoothing period. Long trades use the indicator's first
 * output and short trades its second. After the first placement, a long stop can only rise and a
 * short stop can only fall.
 */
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
        /// The stop calculations read these fields on every call, so a change made through the
        /// properties below takes effect at the next stop update.
        /// </summary>
        SuperTrendMAType _maType     = SuperTrendMAType.SMA;
        SuperTrendMode _mode         = SuperTrendMode.ATR;
        int _length                  = 10;
        double _multiplier           = 3.00;
        int _smooth                  = 0;

        #endregion

        protected override void OnCalculate() {

        }
        /// <summary>
        /// Each of the five settings must be copied here, or a cloned escort silently falls back to
        /// the field defaults.
        /// </summary>
        public override object CloneEscort() { return new Stop_SuperTrend { MaType = MaType, StMode = StMode, Length = Length, Multiplier = Multiplier, Smooth = Smooth }; }
        protected override bool InitializeParameters(object parent, IPreferenceManager preferenceManager, string analyzerSession) { return true; }
        /// <summary>
        /// The entry price, preferences and feeder are ignored; the stop is just the current
        /// indicator value. Any direction other than Sell is treated as long.
        /// </summary>
        protected override double GetInitialStrategyStopPrice(IPreferenceManager preferenceManager, TradeDirection tradeDirection, double entryPrice, StrategyFeeder strategyFeeder) { return tradeDirection == TradeDirection.Sell ? CalculateStop_Short() : CalculateStop_Long(); }
        protected override double GetCurrentStrategyStopPrice(double currentStopPrice, IPreferenceManager preferenceManager, Setup setup, StrategyFeeder strategyFeeder)
        {
            // The stop follows the Super Trend line and never moves against the trade.
            double stop = GetInitialStrategyStopPrice(preferenceManager, setup.tradeDirection, 0, strategyFeeder);
            // A current stop of zero means none is set yet. Without this check, a short trade
            // would compute Min(0, 105) = 0 and never receive a stop.
            if (currentStopPrice == 0)
                return stop;
            // For example, a long stop at 98 stays at 98 when the line reads 96, and moves to 100
            // when it reads 100.
            return setup.tradeDirection == TradeDirection.Sell ? Math.Min(currentStopPrice, stop) : Math.Max(currentStopPrice, stop);
        }

        #region Methods

        /// <summary>
        /// The Super Trend's up line (long) and down line (short) on the escort's bars.
        /// </summary>
        double CalculateStop_Long() { return SuperTrend(_maType, _mode, _length, _multiplier, _smooth).Outputs[0][0]; }
        /// <summary>
        /// Both lines build the indicator with identical settings and differ only in which output
        /// series they read.
        /// </summary>
        double CalculateStop_Short() { return SuperTrend(_maType, _mode, _length, _multiplier, _smooth).Outputs[1][0]; }
        public override bool IsInitialStop() { return true; }

        #endregion

        #region Input Parameters
        /// <summary>
        /// These properties are the user-editable inputs; their setters only replace the backing
        /// fields.
        /// </summary>
        [InputParameter]
        [Description("Moving Average Type for smoothing")]
        [DisplayName("04. Moving Average Type")]
        [TypeConverter(typeof(ValbeZa.Custom.SuperTrendMAType))]
        public ValbeZa.Custom.SuperTrendMAType MaType
        {
            get { return _maType; }
            set { _maType = value; }
        }
        [TypeConverter(typeof(ValbeZa.Custom.SuperTrendMode))]
        [DisplayName("01. SuperTrend Mode")]
        [Description("SuperTrendMode")]
        [InputParameter]
        public ValbeZa.Custom.SuperTrendMode StMode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        [DisplayName("02. Period")]
        [InputParameter]
        [Description("ATR/DT Period")]
        public int Length
        {
            get { return _length; }
            set { _length = value; }
        }

        [DisplayName("03. Multiplier")]
        [InputParameter]
        [Description("ATR Multiplier")]
        public double Multiplier
        {
            get { return _multiplier; }
            set { _multiplier = value; }
        }

        [DisplayName("05. SmoothingPeriod (MA)")]
        [InputParameter]
        [Description("Smoothing Period")]
        public int Smooth
        {
            get { return _smooth; }
            set { _smooth = value; }
        }

        #endregion
    }
}
