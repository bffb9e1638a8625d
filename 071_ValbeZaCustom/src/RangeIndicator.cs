/*
 * Marks each bar whose high-low range is the smallest or the largest among the last Period bars.
 * The narrowest mark is placed at the bar's low and the widest at its high, in two separate output
 * series. OnInit adds the outputs in order, and the NR7 and WR7 properties read them back by that
 * position.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    [Description("Highlight bar if it is the narrowest.")]
    public class RangeIndicator : Indicator
    {
        protected override void OnInit()
        {
            Add(new OutputDescriptor(new System.Drawing.Pen(System.Drawing.Color.Blue, 2), OutputSerieDrawStyle.TriangleUp, "NR7"));
            Add(new OutputDescriptor(new System.Drawing.Pen(System.Drawing.Color.Red, 2), OutputSerieDrawStyle.TriangleDown, "WR7"));
        }

        protected override void OnCalculate()
        {
            // A bar whose range is the narrowest of the last Period bars is marked under its low (NR7), the widest over
            // its high (WR7).
            if (Period <= 0 || ProcessingBarIndex < Period - 1)
                return;
            // Equal ranges count as a match. With Period 3 and ranges 2, 5, 2, newest first, the
            // current bar equals the narrowest and gets an NR7 mark. If every range in the window
            // is equal, the bar gets both marks.
            double range = High[0] - Low[0], narrowest = range, widest = range;
            for (int barsAgo = 1; barsAgo < Period; barsAgo++)
            {
                narrowest = System.Math.Min(narrowest, High[barsAgo] - Low[barsAgo]);
                widest = System.Math.Max(widest, High[barsAgo] - Low[barsAgo]);
            }
            if (range == narrowest)
                NR7.Set(Low[0]);
            if (range == widest)
                WR7.Set(High[0]);
        }
        /// <summary>
        /// Hidden from the settings grid.
        /// </summary>
        [Browsable(false)]
        public DataSeries WR7
        {
            get { return Outputs[1]; }
        }
        [Browsable(false)]
        public DataSeries NR7
        {
            // Outputs[0] is the first output added in OnInit, the one drawn as an upward triangle.
            get { return Outputs[0]; }
        }
        [Description("Period")]
        [InputParameter]
        public int Period { get; set; }
    }
}
