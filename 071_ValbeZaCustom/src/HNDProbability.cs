/*
 * Plots, for each bar, the share of holding periods of Days bars that ended higher, as a series in
 * its own panel. OnInit creates the output and an internal series for each bar's close-to-close
 * change. OnStart empties the tallies, so each calculation counts from zero. OnCalculate then
 * sorts each bar's change into a gain, loss or flat tally and divides the gains by the total.
 */
#region

using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

#endregion

namespace ValbeZa.Custom
{
    [Description("")]
    [TABrowsableContext(TABrowsableContext.PriceActionLab)]
    public class HNDProbability : Indicator
    {
        #region Variables

        private readonly Font myFont = new Font("Arial", 9);
        /// <summary>
        /// Default holding length in bars; zero or less makes OnCalculate skip every bar.
        /// </summary>
        private int _Days = 20;
        private DataSeries hands;
        private Dictionary<int, double> highestHighN = new Dictionary<int, double>();
        private Dictionary<int, int> midnums = new Dictionary<int, int>();
        private Dictionary<int, int> lownums = new Dictionary<int, int>();
        private Dictionary<int, int> highnums = new Dictionary<int, int>();

        #endregion

        #region Constructor

        public HNDProbability() { }

        public HNDProbability(int days)
        {
            Days = days;
        }

        #endregion

        #region Methods

        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Blue, "Probability"));
            IsOverlay = false;
            hands = new DataSeries(this);
        }

        #endregion

        /// <summary>
        /// A calculation starts with no holding counted.
        /// </summary>
        protected override void OnStart()
        {
            highnums.Clear();
            lownums.Clear();
            midnums.Clear();
            highestHighN.Clear();
        }

        protected override void OnCalculate()
        {
            // Of the holdings of Days bars that have ended by this bar, the share that gained (0 to 1).
            if (Days <= 0 || ProcessingBarIndex < Days)
                return;
            // The change over the holding, e.g. with Days 20 at bar 25 it is bar 25's close minus
            // bar 5's close.
            hands.Set(Close[0] - Close[Days]);
            // The tallies are keyed by bar index, so calculating the same bar again with the same
            // sign adds no second count.
            if (hands[0] > 0) highnums[ProcessingBarIndex] = 1;
            else if (hands[0] < 0) lownums[ProcessingBarIndex] = 1;
            else midnums[ProcessingBarIndex] = 1;
            // E.g. 6 gains, 3 losses and 1 flat give 6 / 10 = 0.6; the total is at least 1 because
            // this bar was just counted.
            Probability.Set((double)highnums.Count / (highnums.Count + lownums.Count + midnums.Count));
        }

        #region Properties

        [InputParameter]
        public int Days
        {
            get { return _Days; }
            set { _Days = value; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public DataSeries Probability
        {
            get { return Outputs[0]; }
        }

        #endregion
    }
}
