using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Bands a percentage above and below the input.
    /// </summary>
    [Description("Bands a percentage above and below the input series.")]
    public class PercentEnvelopes : Indicator
    {
        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Blue, "Upper"));
            Add(new OutputDescriptor(Color.Blue, "Lower"));
        }

        protected override void OnCalculate()
        {
            Outputs[0].Set(InSeries[0] * (1 + Percent / 100));
            Outputs[1].Set(InSeries[0] * (1 - Percent / 100));
        }

        [InputParameter]
        [Description("Distance of the bands in percent")]
        public double Percent { get; set; }
    }
}
