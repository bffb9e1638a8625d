/*
 * Computes a slow stochastic: each bar it takes the fast %K from StochasticsFast and keeps it in a
 * private series. It averages the last Smooth of those values into K, then averages the last
 * PeriodD values of K into D. Both averages shrink their window to the bars that exist, so early
 * bars still get values. OnInit must run first, since it creates the private series and adds the D
 * and K outputs that the properties read by index.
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
    [Description("The stochastic indicator was developed by George C. Lane in the 1950s. It belongs to the class 'momentum indicators' (oscillators) and represents the current closing price in relation to a high or low area over a defined number of periods. The stochastic indicator is based on the observation that in an uptrend, the closing price is close to the daily high, while in a downtrend, the closing price is closer to the daily low. The stochastic indicator consists of two exponential Average Lines (%K and %D), both of which range between 0 and 100. There are two types of stochastic: the classic slow stochastic and the fast stochastic.")]
    public class Stochastics : Indicator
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
            // Outputs[0] is D because OnInit adds the D descriptor before the K one; reordering
            // those Add calls would swap what the two properties return.
            get { return Outputs[0]; }

        }

        /// <summary>
        /// K Series
        /// </summary>
        
        [Browsable(false)]        
        [XmlIgnore()]
        public DataSeries K
        {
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

        [Description("K-values Smoother")]
        [InputParameter]
        public int Smooth { get; set; }

        #endregion

        #region input/output variables
        /// <summary>
        /// The upper and lower marks sit on the 0 … 100 scale that K and D use.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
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
        private int _initializationTime;

        private DataSeries stoch = null;
        private DataSeries k_line = null;

        #endregion

        protected override void OnInit()
        {
            IsOverlay = false;
            stoch = new DataSeries(this);
            Add(new OutputDescriptor(System.Drawing.Color.Red, "D"));
            Add(new OutputDescriptor(System.Drawing.Color.Blue, "K"));
        }

        /// <summary>
        /// The fast %K (where the close stands in the PeriodK bars' range, 0 … 100) is averaged over Smooth bars to %K,
        /// and %K over PeriodD bars to %D.
        /// </summary>
        protected override void OnCalculate()
        {
            // A zero Smooth or PeriodD would give a count of 0 below and a 0/0 NaN average, so the
            // bar is left unset instead.
            if (PeriodK <= 0 || Smooth <= 0 || PeriodD <= 0)
                return;
            // The fast %K is stored per bar so the smoothing loop can read its earlier values by
            // bars ago.
            stoch.Set(StochasticsFast(InSeries, PeriodD, PeriodK).K[0]);
            double k = 0, d = 0;
            // With Smooth 3 on bar index 1, count = min(3, 2) = 2, so K is the mean of two fast %K
            // values; on the first bar K equals stoch[0].
            int count = System.Math.Min(Smooth, ProcessingBarIndex + 1);
            for (int barsAgo = 0; barsAgo < count; barsAgo++)
                k += stoch[barsAgo];
            K.Set(k / count);
            count = System.Math.Min(PeriodD, ProcessingBarIndex + 1);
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
            return PeriodK + PeriodD + Smooth;
        }

    }
}
