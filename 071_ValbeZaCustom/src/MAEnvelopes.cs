using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// A moving average with bands a percentage above and below it.
    /// </summary>
    [Description("Moving average envelopes: bands a percentage above and below a moving average.")]
    public class MAEnvelopes : Indicator
    {
        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Blue, "Upper"));
            Add(new OutputDescriptor(Color.Gray, "Middle"));
            Add(new OutputDescriptor(Color.Blue, "Lower"));
        }

        protected override void OnCalculate()
        {
            double average;
            switch (MAType)
            {
                case MAEnvelopesMAType.EMA: average = EMA(InSeries, Period)[0]; break;
                case MAEnvelopesMAType.HMA: average = HMA(InSeries, Period)[0]; break;
                case MAEnvelopesMAType.TMA: average = TMA(InSeries, Period)[0]; break;
                case MAEnvelopesMAType.TEMA: average = TEMA(InSeries, Period)[0]; break;
                case MAEnvelopesMAType.WMA: average = WMA(InSeries, Period)[0]; break;
                default: average = SMA(InSeries, Period)[0]; break;
            }
            Outputs[0].Set(average * (1 + EnvelopePercentage / 100));
            Outputs[1].Set(average);
            Outputs[2].Set(average * (1 - EnvelopePercentage / 100));
        }

        [InputParameter]
        [Description("Type of the moving average")]
        public MAEnvelopesMAType MAType { get; set; }

        [InputParameter]
        [Description("Count of historical bars")]
        public int Period { get; set; }

        [InputParameter]
        [Description("Distance of the bands from the average in percent")]
        public double EnvelopePercentage { get; set; }
    }
}
