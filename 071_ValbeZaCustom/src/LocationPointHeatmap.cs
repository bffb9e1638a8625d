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

        }

        protected override void OnStart()
        {
        }
        private bool CheckRange(LocationPointHeatmap indicator, List<int> range)
        {



            return true;
        }
        private double getWeight(double index)
        {
            double weight = 0;

           

            return weight;
        }

        protected override void OnCalculate()
        {

           
        }

        public override void OnPaint(Graphics graphics, Rectangle bounds, double min, double max)
        {
        }


        private int getBarWeight(double open, double interval, double lowestLow)
        {

            return 0;
        }

        private void addToDictionary(double low, double high, double close, double weight) {

           
        }



        private void fillMatrix(double low, double high, double interval)
        {
           
        }


        private List<int> replaceChars()
        {
          
            return new List<int>();
        }

        private void PointAndFigure(Graphics graphics, Rectangle bounds)
        {
           
        }



        private Color getColor(double value)
        {
            Color color = default(Color);

           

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
