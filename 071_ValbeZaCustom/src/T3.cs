using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Tillson's T3: TCount passes of the generalized DEMA, EMA*(1+VFactor) - EMA(EMA)*VFactor.
    /// </summary>
    [Description("T3 moving average: repeated generalized DEMA smoothing with volume factor VFactor.")]
    public class T3 : Indicator
    {
        private DataSeries[] _ema1;
        private DataSeries[] _ema2;

        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Blue, "T3"));
            _ema1 = new DataSeries[Math.Max(TCount, 0)];
            _ema2 = new DataSeries[_ema1.Length];
            for (int pass = 0; pass < _ema1.Length; pass++)
            {
                _ema1[pass] = new DataSeries(this);
                _ema2[pass] = new DataSeries(this);
            }
        }

        protected override void OnCalculate()
        {
            double alpha = 2.0 / (Period + 1);
            double value = InSeries[0];
            for (int pass = 0; pass < _ema1.Length; pass++)
            {
                double ema1 = ProcessingBarIndex == 0 ? value : _ema1[pass][1] + alpha * (value - _ema1[pass][1]);
                double ema2 = ProcessingBarIndex == 0 ? ema1 : _ema2[pass][1] + alpha * (ema1 - _ema2[pass][1]);
                _ema1[pass].Set(ema1);
                _ema2[pass].Set(ema2);
                value = ema1 * (1 + VFactor) - ema2 * VFactor;
            }
            OutSeries.Set(value);
        }

        [InputParameter]
        [Description("Count of historical bars")]
        public int Period { get; set; }

        [InputParameter]
        [Description("Number of smoothing passes")]
        public int TCount { get; set; }

        [InputParameter]
        [Description("Volume factor")]
        public double VFactor { get; set; }
    }
}
