using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Open, high and low of the current trading day so far.
    /// </summary>
    [Description("Plots the open, high and low of the current day.")]
    public class CurrentDayOHL : Indicator
    {
        private DateTime _day;

        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Orange, "Current Open"));
            Add(new OutputDescriptor(Color.Green, "Current High"));
            Add(new OutputDescriptor(Color.Red, "Current Low"));
        }

        protected override void OnCalculate()
        {
            DateTime day = Bars.GetTime(ProcessingBarIndex).Date;
            if (ProcessingBarIndex == 0 || day != _day)
            {
                _day = day;
                Outputs[0].Set(Open[0]);
                Outputs[1].Set(High[0]);
                Outputs[2].Set(Low[0]);
                return;
            }
            Outputs[0].Set(Outputs[0][1]);
            Outputs[1].Set(Math.Max(Outputs[1][1], High[0]));
            Outputs[2].Set(Math.Min(Outputs[2][1], Low[0]));
        }
    }
}
