using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Four horizontal lines at constant values.
    /// </summary>
    [Description("Plots four horizontal lines at constant values.")]
    public class ConstantLines : Indicator
    {
        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.DarkViolet, "Line1"));
            Add(new OutputDescriptor(Color.YellowGreen, "Line2"));
            Add(new OutputDescriptor(Color.DarkGray, "Line3"));
            Add(new OutputDescriptor(Color.SteelBlue, "Line4"));
        }

        protected override void OnCalculate()
        {
            Outputs[0].Set(Line1Value);
            Outputs[1].Set(Line2Value);
            Outputs[2].Set(Line3Value);
            Outputs[3].Set(Line4Value);
        }

        [InputParameter]
        [Description("Value of line 1")]
        public double Line1Value { get; set; }

        [InputParameter]
        [Description("Value of line 2")]
        public double Line2Value { get; set; }

        [InputParameter]
        [Description("Value of line 3")]
        public double Line3Value { get; set; }

        [InputParameter]
        [Description("Value of line 4")]
        public double Line4Value { get; set; }
    }
}
