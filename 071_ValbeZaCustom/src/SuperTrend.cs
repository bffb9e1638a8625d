using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// SuperTrend: a trailing line a band below (uptrend) or above (downtrend) a moving average of
    /// the median price. The band is Multiplier times the ATR (ATR mode), the dual-thrust range or
    /// the standard deviation (Adaptive) over Length bars; the line flips when the close crosses it.
    /// </summary>
    [Description("SuperTrend trailing line from a moving average and a volatility band.")]
    public class SuperTrend : Indicator
    {
        private bool _isUpTrend = true;

        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Green, "UpTrend"));
            Add(new OutputDescriptor(Color.Red, "DownTrend"));
        }

        protected override void OnCalculate()
        {
            double average = GetAverage(Median, Smooth);
            double offset = Multiplier * GetBand();
            double up = average - offset;
            double down = average + offset;
            if (ProcessingBarIndex == 0)
            {
                Outputs[0].Set(up);
                return;
            }

            double prior = _isUpTrend ? Outputs[0][1] : Outputs[1][1];
            if (_isUpTrend)
            {
                if (Close[0] < prior)
                {
                    _isUpTrend = false;
                    Outputs[1].Set(down);
                }
                else
                {
                    Outputs[0].Set(Math.Max(up, prior));
                }
            }
            else
            {
                if (Close[0] > prior)
                {
                    _isUpTrend = true;
                    Outputs[0].Set(up);
                }
                else
                {
                    Outputs[1].Set(Math.Min(down, prior));
                }
            }
        }

        private double GetBand()
        {
            switch (StMode)
            {
                case SuperTrendMode.DualThrust:
                    double highestHigh = MAX(High, Length)[0], lowestLow = MIN(Low, Length)[0];
                    double highestClose = MAX(Close, Length)[0], lowestClose = MIN(Close, Length)[0];
                    return Math.Max(highestHigh - lowestClose, highestClose - lowestLow);
                case SuperTrendMode.Adaptive:
                    return StdDev(Close, Length)[0];
                default:
                    return ATR(Close, Length)[0];
            }
        }

        private double GetAverage(IDataSeries input, int period)
        {
            switch (MaType)
            {
                case SuperTrendMAType.SMMA: return SMMA(input, period)[0];
                case SuperTrendMAType.TMA: return TMA(input, period)[0];
                case SuperTrendMAType.WMA: return WMA(input, period)[0];
                case SuperTrendMAType.VWMA: return VWMA(input, period)[0];
                case SuperTrendMAType.TEMA: return TEMA(input, period)[0];
                case SuperTrendMAType.HMA: return HMA(input, period)[0];
                case SuperTrendMAType.EMA: return EMA(input, period)[0];
                case SuperTrendMAType.VMA: return VMA(input, period, period)[0];
                default: return SMA(input, period)[0];
            }
        }

        [InputParameter]
        [Description("Kind of the band")]
        public SuperTrendMode StMode { get; set; }

        [InputParameter]
        [Description("Type of the moving average")]
        public SuperTrendMAType MaType { get; set; }

        [InputParameter]
        [Description("Count of bars of the band")]
        public int Length { get; set; }

        [InputParameter]
        [Description("Multiple of the band")]
        public double Multiplier { get; set; }

        [InputParameter]
        [Description("Period of the moving average")]
        public int Smooth { get; set; }
    }
}
