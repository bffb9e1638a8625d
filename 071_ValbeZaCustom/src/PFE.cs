using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Polarized Fractal Efficiency: how straight the input moved over Period bars, from -100 to
    /// 100, smoothed by an EMA of Smooth bars.
    /// </summary>
    [Description("Polarized Fractal Efficiency: the efficiency of the price move over Period bars, smoothed.")]
    public class PFE : Indicator
    {
        private DataSeries _rawPfe;

        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Blue, "PFE"));
            _rawPfe = new DataSeries(this);
        }

        protected override void OnCalculate()
        {
            if (ProcessingBarIndex < Period)
            {
                _rawPfe.Set(0);
            }
            else
            {
                double change = InSeries[0] - InSeries[Period];
                double straight = Math.Sqrt(change * change + Period * Period);
                double path = 0;
                for (int barsAgo = 0; barsAgo < Period; barsAgo++)
                {
                    double step = InSeries[barsAgo] - InSeries[barsAgo + 1];
                    path += Math.Sqrt(step * step + 1);
                }
                _rawPfe.Set(path == 0 ? 0 : Math.Sign(change) * 100 * straight / path);
            }
            OutSeries.Set(EMA(_rawPfe, Smooth)[0]);
        }

        [InputParameter]
        [Description("Count of historical bars")]
        public int Period { get; set; }

        [InputParameter]
        [Description("Period of the smoothing EMA")]
        public int Smooth { get; set; }
    }
}
