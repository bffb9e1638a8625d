/*
 * Finds swing highs and lows: a bar whose high stands strictly above the highs of the Strength
 * bars on each side, or whose low stands strictly below their lows. Each OnCalculate call tests
 * the bar Strength bars back, since only then do the bars after it exist. MarkSwing records a
 * swing in a series of its own, appends its bar index to a per-side list and back-fills the plot.
 * The last swing price per side is kept between calls, so the plot carries it forward.
 * SwingHighBar and SwingLowBar read those lists through SwingBar.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;

namespace ValbeZa.Custom
{
    [Description("Shows the relative high and low points based on the strength")]
    
    [DisplayName("Swing (High/Low)")]
    public class Swing : Indicator
    {
        #region Properties
        /// <summary>
        /// Bars needed on each side of a swing; 0 or less turns the calculation off.
        /// </summary>
        [InputParameter]
        [Description("Required Bar for the swing point.")]
        public int Strength
        {
            get { return strength; }
            set { strength = value; }
        }

        /// <summary>
        /// Hidden from the grid and from XML; it is the same object as Outputs[0], taken in OnInit.
        /// </summary>
        [Browsable(false), XmlIgnore()]
        [DisplayName("Swing high")]
        public DataSeries SwingHigh { get { return swingHighPlot; } }

        [Browsable(false), XmlIgnore()]
        [DisplayName("Swing low")]
        public DataSeries SwingLow { get { return swingLowPlot; } }
        #endregion

        #region Private Variables
        int strength;
        /// <summary>
        /// Holds a swing's price only at the swing bar itself; the plot series also carry it on to
        /// later bars.
        /// </summary>
        DataSeries swingHighSeries;
        DataSeries swingLowSeries;
        DataSeries swingHighPlot;
        DataSeries swingLowPlot;
        /// <summary>
        /// Bar indexes of the swings, appended in bar order; stored as doubles and cast back to int
        /// in SwingBar.
        /// </summary>
        List<double> swingHighBarsAgo;
        List<double> swingLowBarsAgo;

        double highSwing;
        double lowSwing;
        /// <summary>
        /// Keeps the last swing price across calls. It stays 0 until the first swing, so nothing is
        /// plotted before then.
        /// </summary>
        double swingHighLast;
        double swingLowLast;

        /// <summary>
        /// Counts the neighbours that reach or pass the candidate; any count above 0 rules the
        /// swing out.
        /// </summary>
        int highBars;
        int lowBars;
        #endregion

        #region OnStartUp
        protected override void OnInit()
        {
            swingHighSeries = new DataSeries(this);
            swingLowSeries = new DataSeries(this);
            swingHighBarsAgo = new List<double>();
            swingLowBarsAgo = new List<double>();
            // The high output is added first, which is why it is read back as Outputs[0] below.
            Add(new OutputDescriptor(new System.Drawing.Pen(System.Drawing.Color.DarkCyan, 2), OutputSerieDrawStyle.Dot, "Swing high"));
            Add(new OutputDescriptor(new System.Drawing.Pen(System.Drawing.Color.Goldenrod, 2), OutputSerieDrawStyle.Dot, "Swing low"));
            swingHighPlot = Outputs[0];
            swingLowPlot = Outputs[1];
        }
        #endregion

        #region OnCalculate
        protected override void OnCalculate()
        {
            // The bar Strength bars back is a swing high when its high tops the Strength bars on either side (a swing low
            // likewise); each plot holds the last swing's price from its bar on.
            if (strength <= 0 || ProcessingBarIndex < 2 * strength)
                return;
            // With Strength 2 at bar 10 the candidate is bar 8, compared with bars 10, 9, 7 and 6.
            highSwing = High[strength];
            lowSwing = Low[strength];
            highBars = lowBars = 0;
            for (int barsAgo = 0; barsAgo <= 2 * strength; barsAgo++)
            {
                if (barsAgo == strength)
                    continue;
                // Ties count against the candidate, so two equal highs side by side make no swing.
                if (High[barsAgo] >= highSwing)
                    highBars++;
                if (Low[barsAgo] <= lowSwing)
                    lowBars++;
            }
            if (highBars == 0)
                swingHighLast = MarkSwing(swingHighSeries, swingHighPlot, swingHighBarsAgo, highSwing);
            if (lowBars == 0)
                swingLowLast = MarkSwing(swingLowSeries, swingLowPlot, swingLowBarsAgo, lowSwing);
            // Sets the current bar, which MarkSwing leaves to its caller.
            if (swingHighLast > 0)
                swingHighPlot.Set(swingHighLast);
            if (swingLowLast > 0)
                swingLowPlot.Set(swingLowLast);
        }

        /// <summary>
        /// Notes the swing at the bar Strength bars back and draws its price from that bar on.
        /// </summary>
        private double MarkSwing(DataSeries swings, DataSeries plot, List<double> swingBars, double value)
        {
            swings.Set(strength, value);
            // Skips a repeat when the same bar is tested again, so each swing is listed once.
            if (swingBars.Count == 0 || swingBars[swingBars.Count - 1] != ProcessingBarIndex - strength)
                swingBars.Add(ProcessingBarIndex - strength);
            // Back-fills from the swing bar down to 1 bar ago; bar 0 is then set by OnCalculate.
            for (int barsAgo = strength; barsAgo > 0; barsAgo--)
                plot.Set(barsAgo, value);
            return value;
        }
        #endregion

        #region SwingHigh
        /// <summary>
        /// How many bars ago the item-th swing high (1 the latest) at or before barsAgo stands, within lookBackPeriod
        /// bars; -1 if there is none.
        /// </summary>
        public int SwingHighBar(int barsAgo, int item, int lookBackPeriod)
        {
            return SwingBar(swingHighBarsAgo, barsAgo, item, lookBackPeriod);
        }
        #endregion

        #region SwingLow
        /// <summary>
        /// Same as SwingHighBar, but for swing lows.
        /// </summary>
        public int SwingLowBar(int barsAgo, int item, int lookBackPeriod)
        {
            return SwingBar(swingLowBarsAgo, barsAgo, item, lookBackPeriod);
        }

        private int SwingBar(List<double> swingBars, int barsAgo, int item, int lookBackPeriod)
        {
            // The swing bars are held by their index, oldest first.
            for (int i = swingBars.Count - 1; i >= 0; i--)
            {
                // With swings at bars 3, 7 and 12 and the current bar 15, the ages are 3, 8 and
                // 12; for barsAgo 0, item 2 and lookBackPeriod 10, the result is 8.
                int ago = ProcessingBarIndex - (int)swingBars[i];
                if (ago < barsAgo)
                    continue;
                // The list is walked newest first, so once one swing is too old, every swing after
                // it is too.
                if (ago >= barsAgo + lookBackPeriod)
                    break;
                // An item of 0 or less never reaches 0 here, so the result is -1.
                if (--item == 0)
                    return ago;
            }
            return -1;
        }
        #endregion
    }
}
