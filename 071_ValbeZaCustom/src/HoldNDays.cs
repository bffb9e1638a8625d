/*
 * Measures each holding period of Days bars that ends at a bar, as the percent change from the
 * close Days bars back. It keeps a running average, best, worst and the share of gains, exposes
 * them through read-only properties and writes them as text on the price panel. OnStart resets the
 * tallies and aggregates so a new calculation starts clean. OnCalculate updates them bar by bar in
 * order, and OnPaint draws the latest values next to the bar being processed.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

#endregion

namespace ValbeZa.Custom
{
    [Description("Returns the average GainLoss for N days.")]
    public class HoldNDays : Indicator
    {
        #region Variables

        private readonly Font myFont = new Font("Arial", 9);
        private readonly Pen PenLine = new Pen(Color.Blue, 2);
        private string _color = "007FFF";
        private int _days = 11;
        private DataSeries hands;
        private int highBar = 0;
        private double highestHighN = 0;

        private DateTime startDate;
        private DateTime stopDate;

        private Dictionary<int, double> highestHighNDay = new Dictionary<int, double>();
        private Dictionary<int, int> midnums = new Dictionary<int, int>();
        private Dictionary<int, int> lownums = new Dictionary<int, int>();
        private Dictionary<int, int> highnums = new Dictionary<int, int>();
        private double localUpperRange = 0.0;
        private double localLowerRange = 0.0;
        private double localProbability = 0.0;
        private double localPotential = 0.0;
        private bool localshowProb = false;

        #endregion

        /// <summary>
        /// These result properties have empty private setters, so assigning them does nothing;
        /// their values come only from the fields updated in OnCalculate.
        /// </summary>
        [Browsable(false)]
        public double UpperRange
        {
            get { return localUpperRange; }
            private set { }
        }
        [Browsable(false)]
        public double LowerRange
        {
            get { return localLowerRange; }
            private set { }
        }
        [Browsable(false)]
        public double Probability
        {
            get { return localProbability; }
            private set { }
        }
        [Browsable(false)]
        public double Potential
        {
            get { return localPotential; }
            private set { }
        }


        #region Methods

        protected override void OnInit()
        {
            hands = new DataSeries(this);
        }

        #region OnStart
        /// <summary>
        /// A calculation starts with no holding counted.
        /// </summary>
        protected override void OnStart()
        {
            highnums.Clear();
            lownums.Clear();
            midnums.Clear();
            highestHighNDay.Clear();
            // Zeroing the aggregates too lets the first holding of a new calculation seed the best
            // and worst values.
            localPotential = localUpperRange = localLowerRange = localProbability = 0;
        }

        #endregion

        #region OnDispose
        protected override void OnDispose()
        {
            // The font and pen are this indicator's own.
            myFont.Dispose();
            PenLine.Dispose();
        }

        protected override void OnStop()
        {
        }

        #endregion

        #endregion

        #region OnCalc

        protected override void OnCalculate()
        {
            // The gain or loss in percent of each holding of Days bars that has ended by this bar: their average (the
            // potential), best, worst, and the share that gained (the probability).
            if (Days <= 0 || ProcessingBarIndex < Days || Close[Days] == 0)
                return;
            // The Close[Days] == 0 guard above keeps this division defined; e.g. a close of 110
            // now and 100 Days bars back gives 100 * 10 / 100 = 10 percent.
            double gain = 100 * (Close[0] - Close[Days]) / Close[Days];
            // Count of holdings including this one, taken before this bar is added to a tally.
            int count = lownums.Count + highnums.Count + midnums.Count + 1;
            if (gain > 0) highnums[ProcessingBarIndex] = 1;
            else if (gain < 0) lownums[ProcessingBarIndex] = 1;
            else midnums[ProcessingBarIndex] = 1;
            // A running mean that stores no gains: an average of 4 over 3 holdings plus a gain of
            // 8 gives 4 + (8 - 4) / 4 = 5, the mean of all four.
            localPotential += (gain - localPotential) / count;
            // On the first holding, count is 1, so best and worst start at that gain rather than
            // at the 0 from OnStart; otherwise a run of only losses would report a best of 0.
            localUpperRange = count == 1 ? gain : Math.Max(localUpperRange, gain);
            localLowerRange = count == 1 ? gain : Math.Min(localLowerRange, gain);
            // E.g. 3 gains out of 4 holdings gives 0.75.
            localProbability = (double)highnums.Count / count;
            hands.Set(gain);
        }

        #endregion
        #region Drawing

        /// <summary>
        ///     Chart drawing
        /// </summary>
        public override void OnPaint(Graphics graphics, Rectangle bounds, double min, double max, bool isPricePanel)
        {
            // The text is drawn only on the price panel.
            if (!isPricePanel)
            {
                return;
            }

            // The text starts one bar width to the right of the bar being processed, at the top of
            // the canvas, and the lines stack downward one text height apart.
            var X = Chart.GetXByBarIdx(Bars, ProcessingBarIndex) + Chart.BarWidth;
            var Y = Chart.CanvasTop;

            //Zeilen Abstand
            var zelA = graphics.MeasureString("1", myFont, 0);

            //Average
            graphics.DrawString(localPotential.ToString("N2"), myFont,
                new SolidBrush(localPotential < 0 ? Color.Red : Color.Black), X, Y);

            //Max
            graphics.DrawString(localUpperRange.ToString("N2"), myFont,
                new SolidBrush(localUpperRange < 0 ? Color.Red : Color.Green), X, Y + zelA.Height);

            //Min
            graphics.DrawString(localLowerRange.ToString("N2"), myFont,
                new SolidBrush(localLowerRange < 0 ? Color.Red : Color.Black), X, Y + zelA.Height*2);


            //Probability
            if (localshowProb)
            {
                // The share is multiplied by 100 and printed without a number format, so 2 gains
                // of 3 prints as 66.666...%.
                graphics.DrawString((localProbability*100).ToString() + "%", myFont,
                    new SolidBrush(localProbability < 0 ? Color.Red : Color.Green), X, Y + zelA.Height*3);
            }
        }




        #endregion

        #region Properties

        /// <summary>
        /// The setter stores any value; OnCalculate skips each bar while Days is zero or less or
        /// exceeds the bars processed so far.
        /// </summary>
        [Description("1 - 90 Days")]
        [InputParameter]
        public int Days
        {
            get { return _days; }
            set { _days = value; }
        }

        [InputParameter]
        [DisplayName("Show Probability")]
        [Category("Visual")]
        [Description("MyDescription")]
        public bool ShowProb
        {
            // Controls only whether the fourth text line is drawn; the probability is computed
            // either way.
            get { return localshowProb; }
            set { localshowProb = value; }
        }

        #endregion
    }
}
