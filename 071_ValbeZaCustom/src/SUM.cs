/*
 * Sums the last Period values of the input series into one output series, bar by bar as
 * OnCalculate runs, after OnInit has added that single output.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    [Description("Summation is the sum over a specific number of periods.")]
    public class SUM : Indicator
    {

        #region Parameter

        [InputParameter]
        [Description("Count of historical bars")]
        public int Period { get; set; }

        #endregion

        #region variables
        private int _indicatorStartOffset;
        #endregion

        /// <summary>
        /// Standard ValbeZa onInit-Method.
        /// </summary>
        protected override void OnInit()
        {
            IsOverlay = false;
            Add(new OutputDescriptor(System.Drawing.Color.Orange, "SUM"));
        }

        /// <summary>
        /// Standard ValbeZa onCalculate-Method.
        /// </summary>
        protected override void OnCalculate()
        {
            // The first bars sum the bars there are.
            if (Period <= 0)
                return;
            double sum = 0;
            // The cap keeps the loop on bars that exist: with Period 3 on bar index 1 the bound is
            // min(3, 2) = 2, so only InSeries[0] and InSeries[1] are added.
            for (int barsAgo = 0; barsAgo < System.Math.Min(Period, ProcessingBarIndex + 1); barsAgo++)
                sum += InSeries[barsAgo];
            OutSeries.Set(sum);
        }
        
    }
}
