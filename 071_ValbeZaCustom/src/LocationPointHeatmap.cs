using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using ValbeZa.API;

namespace ValbeZa.Custom
{
    public class LocationPointHeatmap : Indicator
    {

        #region Variables

        private bool IsIntervalsSet;

        /// <summary>
        /// SortedList keeps keys ascending and rejects a duplicate key. Double keys that differ
        /// only by rounding become separate entries.
        /// </summary>
        private SortedList<double, double> BarsEntries;
        private double HighestHigh;
        private double LowestLow;
        private double IntervalStep;

        private int MaxWeight;
        private bool Initialized;
        private int totaliteration;
        private int iterationCount;
        private bool PaintBackgroundFlag;

        //---- Default Settings

        private double price_interval = 0;
        #endregion

        #region Methods

        protected override void OnInit()
        {
            IsOverlay = true;
            BarsEntries = new SortedList<double, double>();
            Initialized = true;
        }

        protected override void OnStart()
        {
            IsIntervalsSet = false;
            PaintBackgroundFlag = false;
            iterationCount = 0;
            totaliteration = 0;
            if (BarsEntries != null)
                BarsEntries.Clear();
        }

        /// <summary>
        /// The range is the first and the last bar of the look-back, both on the chart.
        /// </summary>
        private bool CheckRange(LocationPointHeatmap indicator, List<int> range)
        {
            return range.Count == 2 && range[0] >= 0 && range[0] <= range[1] && range[1] < indicator.Bars.Count;
        }

        /// <summary>
        /// Weighted: 0.1 for the first bar of the chart, 0.1 more for each bar after it; else 1.
        /// </summary>
        private double getWeight(double index)
        {
            double weight = 1;
            if (IsExponential)
                weight = 0.1 * (index + 1);
            return weight;
        }

        /// <summary>
        /// On the last bar, every price step between the lowest low and the highest high of the
        /// look-back (a tick, at most 200 steps) gets the weights of the bars that traded there.
        /// </summary>
        protected override void OnCalculate()
        {
            if (!Initialized || ProcessingBarIndex != Bars.Count - 1)
                return;
            List<int> range = replaceChars();
            if (!CheckRange(this, range))
                return;
            HighestHigh = double.MinValue;
            LowestLow = double.MaxValue;
            for (int i = range[0]; i <= range[1]; i++)
            {
                HighestHigh = Math.Max(HighestHigh, Bars.GetHigh(i));
                LowestLow = Math.Min(LowestLow, Bars.GetLow(i));
            }
            double tick = price_interval > 0 ? price_interval : (Instrument != null && Instrument.TickSize > 0 ? Instrument.TickSize : 0);
            IntervalStep = Math.Max(tick, (HighestHigh - LowestLow) / 200);
            if (IntervalStep <= 0)
                return;
            BarsEntries.Clear();
            fillMatrix(LowestLow, HighestHigh, IntervalStep);
            IsIntervalsSet = true;
            totaliteration = range[1] - range[0] + 1;
            for (iterationCount = 0; iterationCount < totaliteration; iterationCount++)
            {
                int index = range[0] + iterationCount;
                addToDictionary(Bars.GetLow(index), Bars.GetHigh(index), Bars.GetClose(index), getWeight(index));
            }
            MaxWeight = (int)Math.Ceiling(BarsEntries.Values.DefaultIfEmpty(0).Max());
            PaintBackgroundFlag = MaxWeight > 0;
        }

        public override void OnPaint(Graphics graphics, Rectangle bounds, double min, double max)
        {
            if (PaintBackgroundFlag && IsIntervalsSet)
                PointAndFigure(graphics, bounds);
        }


        /// <summary>
        /// The price step a price falls in, counted from the lowest low.
        /// </summary>
        private int getBarWeight(double open, double interval, double lowestLow)
        {
            return (int)Math.Floor((open - lowestLow) / interval + 1e-9);
        }

        /// <summary>
        /// Adds the bar's weight to every price step from its low to its high.
        /// </summary>
        private void addToDictionary(double low, double high, double close, double weight) {
            int first = getBarWeight(low, IntervalStep, LowestLow);
            int last = getBarWeight(high, IntervalStep, LowestLow);
            for (int step = first; step <= last; step++)
            {
                double level = LowestLow + step * IntervalStep;
                double value;
                BarsEntries.TryGetValue(level, out value);
                BarsEntries[level] = value + weight;
            }
        }



        private void fillMatrix(double low, double high, double interval)
        {
            int steps = getBarWeight(high, interval, low);
            for (int step = 0; step <= steps; step++)
                BarsEntries[low + step * interval] = 0;
        }


        /// <summary>
        /// First and last bar of the look-back: the whole chart when BarsLookBack is 0.
        /// </summary>
        private List<int> replaceChars()
        {
            int last = Bars.Count - 1;
            int first = BarsLookBack > 0 ? Math.Max(0, last - BarsLookBack + 1) : 0;
            return new List<int> { first, last };
        }

        /// <summary>
        /// Each price step as a band across the chart, coloured by its share of the heaviest.
        /// </summary>
        private void PointAndFigure(Graphics graphics, Rectangle bounds)
        {
            foreach (KeyValuePair<double, double> entry in BarsEntries)
            {
                if (entry.Value <= 0)
                    continue;
                int top = Chart.GetYByValue(this, entry.Key + IntervalStep);
                int bottom = Chart.GetYByValue(this, entry.Key);
                using (SolidBrush brush = new SolidBrush(getColor(entry.Value / MaxWeight)))
                    graphics.FillRectangle(brush, bounds.Left, Math.Min(top, bottom), bounds.Width, Math.Max(1, Math.Abs(bottom - top)));
            }
        }



        /// <summary>
        /// From a faint blue for little trading to a stronger red for the most.
        /// </summary>
        private Color getColor(double value)
        {
            Color color = default(Color);
            double share = Math.Max(0, Math.Min(1, value));
            color = Color.FromArgb((int)(30 + 90 * share), (int)(255 * share), 0, (int)(255 * (1 - share)));
            return color;
        }
        #endregion

        #region Properties

        /// <summary>
        /// A value of 0 selects the whole history, as the description says.
        /// </summary>
        [DisplayName("LookBack")]
        [Description("If 0 - Whole History")]
        [InputParameter]
        public int BarsLookBack { get; set; }

        /// <summary>
        /// The UI shows this as "Weighted", but code refers to it as IsExponential.
        /// </summary>
        [DisplayName("Weighted")]
        [Description("The most recent bars are higher rated than the historical bars - Weight increases with each bar starting from weight 0.1 at the first bar in the chart.")]
        [InputParameter]
        public bool IsExponential { get; set; }
        #endregion
    }
}
