/*
 * Computes a fast stochastic. K places the current close within the range read from MAX over High
 * and MIN over Low with PeriodK, scaled 0 … 100, and D averages the last PeriodD K values.
 * OnCalculate writes K before reading it back for D. The order of OnInit's Add calls fixes which
 * output index each property reads.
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
    [Description("Closing prices that are constantly in the upper area indicate accumulation (i.e. buying pressure), whilst the distribution (i.e. selling pressure) is shown by an indicator value in the lower area.")]
    public class StochasticsFast : Indicator
    {


        #region Plot
        //plot's array

        /// <summary>
        /// D Series
        /// </summary>
        
        [Browsable(false)]        
        [XmlIgnore()]
        public DataSeries D
        {
            get { return Outputs[0]; }

        }

        /// <summary>
        /// K Series
        /// </summary>
        
        [Browsable(false)]        
        [XmlIgnore()]
        public DataSeries K
        {
            // Outputs[1] is K because the K descriptor is the second one OnInit adds.
            get { return Outputs[1]; }

        }

        #endregion

        #region Parameter		

        [Description("D-values bars back")]
        [InputParameter]
        public int PeriodD { get; set; }

        [Description("K-values bars back")]
        [InputParameter]
        public int PeriodK { get; set; }

        #endregion

        #region input/output variables
        [XmlIgnore()]
        [Browsable(false)]
        public override double UpperRange
        {
            get { return 85; }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public override double LowerRange
        {
            get { return 15; }
        }

        //will be usefull to filter conditions when used.
        public override ConditionsFilter ConditionFilter { get { return ConditionsFilter.OscillatorFilter; } }
        #endregion

        #region variables
        private int _indicatorStartOffset;
        private int _onCalculateStartTimer;

        private DataSeries stochfast = null;
        private DataSeries k_line = null;

        #endregion

        protected override void OnInit()
        {
            IsOverlay = false;
            Add(new OutputDescriptor(System.Drawing.Color.Red, "D"));
            Add(new OutputDescriptor(System.Drawing.Color.Blue, "K"));
        }

        /// <summary>
        /// %K: where the close stands in the PeriodK bars' range (0 … 100); %D: %K averaged over PeriodD bars.
        /// </summary>
        protected override void OnCalculate()
        {
            // Nonpositive lengths leave the bar unset; a PeriodD of 0 would otherwise give a count
            // of 0 and a NaN D.
            if (PeriodK <= 0 || PeriodD <= 0)
                return;
            double high = MAX(High, PeriodK)[0], low = MIN(Low, PeriodK)[0];
            // With high 110, low 100 and close 104, K = 100 * 4 / 10 = 40; a flat range, where
            // high equals low, yields the midpoint 50 instead of a division by zero.
            K.Set(high - low == 0 ? 50 : 100 * (Close[0] - low) / (high - low));
            double d = 0;
            // On early bars the window is cut to the bars present: PeriodD 3 on bar index 0
            // averages only K[0].
            int count = System.Math.Min(PeriodD, ProcessingBarIndex + 1);
            for (int barsAgo = 0; barsAgo < count; barsAgo++)
                d += K[barsAgo];
            D.Set(d / count);
        }

        /// <summary>
        /// Requested the mininum bars count.
        /// </summary>
        /// <returns>bars count</returns>
        protected override int GetRequiredBarsCount()
        {
            // %K's PeriodK bars, then the bars of its averages.
            return PeriodK + PeriodD;
        }

    }
}
