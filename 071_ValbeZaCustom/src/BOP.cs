/*
 * Computes a balance-of-power value for each bar: the close minus the open divided by the bar's
 * high-low range. The raw ratio goes into a private series. OnCalculate then writes it to the
 * single output, either unchanged or as an SMA over Smooth bars. OnInit must run first so that the
 * private series exists.
 */
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;

using ValbeZa.Plugins;
using ValbeZa.API;
using ValbeZa.Helper;

using ValbeZa.Custom;

/// <summary>
/// Balance of Power (BOP)
/// </summary>

namespace ValbeZa.Custom
{
    [Description(
        "The developer of the Balance of Power indicator was Igor Livshin, who came up with the BOP in August 2001. The BOP indicator represents the strength of the buyers (bulls) vs. the sellers (bears), and oscillates between -100 and 100. The calculation of the BOP = (close - open) / (high - low).")]
    public class BOP : Indicator
    {
        #region Methods

        /// <summary>
        /// Holds the raw ratio for each bar. The SMA in OnCalculate reads this history, so each bar
        /// is set here before it is read.
        /// </summary>
        private DataSeries _smooth;

        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Blue, "BOP"));
            IsOverlay = false;
            _smooth = new DataSeries(this);
        }

        protected override void OnCalculate()
        {
            // Where the close stands against the open, in parts of the bar's range, smoothed by an SMA of Smooth bars.
            double range = High[0] - Low[0];
            // When high equals low the range is zero and 0 is stored instead of dividing. For a
            // bar whose open and close lie within its range, the ratio stays within -1 to 1. For
            // example, open 10, close 12, high 13 and low 9 give 2 / 4 = 0.5.
            _smooth.Set(range == 0 ? 0 : (Close[0] - Open[0]) / range);
            // A Smooth of 1 or less, including 0, passes the raw ratio through.
            OutSeries.Set(Smooth > 1 ? SMA(_smooth, Smooth)[0] : _smooth[0]);
        }

        #endregion

        #region Properties settable in Dialog

        [InputParameter]
        [Description("Periods of the SMA smoother.")]
        public int Smooth { get; set; }

        #endregion
    }
}
