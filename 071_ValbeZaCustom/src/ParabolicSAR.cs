using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Wilder's Parabolic SAR: a trailing stop that starts at Acceleration, grows by
    /// AccelerationStep at each new extreme up to AccelerationMax, and flips with the trend.
    /// </summary>
    [Description("Parabolic SAR (stop and reverse) by J. Welles Wilder.")]
    public class ParabolicSAR : Indicator
    {
        private bool _isLong;
        private double _extreme;
        private double _factor;

        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Orange, "SAR"));
        }

        protected override void OnCalculate()
        {
            if (ProcessingBarIndex == 0)
            {
                _isLong = true;
                _extreme = High[0];
                _factor = Acceleration;
                OutSeries.Set(Low[0]);
                return;
            }
            double sar = OutSeries[1] + _factor * (_extreme - OutSeries[1]);
            if (_isLong)
            {
                sar = Math.Min(sar, ProcessingBarIndex > 1 ? Math.Min(Low[1], Low[2]) : Low[1]);
                if (Low[0] < sar)
                {
                    _isLong = false;
                    sar = _extreme;
                    _extreme = Low[0];
                    _factor = Acceleration;
                }
                else if (High[0] > _extreme)
                {
                    _extreme = High[0];
                    _factor = Math.Min(_factor + AccelerationStep, AccelerationMax);
                }
            }
            else
            {
                sar = Math.Max(sar, ProcessingBarIndex > 1 ? Math.Max(High[1], High[2]) : High[1]);
                if (High[0] > sar)
                {
                    _isLong = true;
                    sar = _extreme;
                    _extreme = High[0];
                    _factor = Acceleration;
                }
                else if (Low[0] < _extreme)
                {
                    _extreme = Low[0];
                    _factor = Math.Min(_factor + AccelerationStep, AccelerationMax);
                }
            }
            OutSeries.Set(sar);
        }

        [InputParameter]
        [Description("Initial acceleration factor")]
        public double Acceleration { get; set; }

        [InputParameter]
        [Description("Maximum acceleration factor")]
        public double AccelerationMax { get; set; }

        [InputParameter]
        [Description("Acceleration step at each new extreme")]
        public double AccelerationStep { get; set; }
    }
}
