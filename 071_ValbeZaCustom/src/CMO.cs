using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValbeZa.Helper;

/// <summary>
/// Description: Calculates Chande Momentum Oscillator
/// based on http://www.investopedia.com/terms/c/chandemomentumoscillator.asp
/// </summary>

namespace ValbeZa.Custom
{
    /// <summary>
    /// The CMO is one of several indicators created by the technical analyst Tushar Chande;
    /// it is a technical momentum indicator. This indicator arises from calculating the difference
    /// between the total of all recent gains and the total of all recent losses, and then
    /// dividing this result by the total of all price movement over the given period.
    /// This oscillator shares similarities with other momentum indicators such as the Relative Strength Index
    /// and the Stochastic Oscillator, because it is also range-bound (+100 and -100).
    /// Version: 1.0
    /// </summary>
    [Description("The CMO is one of several indicators created by the technical analyst Tushar Chande; it is a technical momentum indicator. This indicator arises from calculating the difference between the total of all recent gains and the total of all recent losses, and then dividing this result by the total of all price movement over the given period. This oscillator shares similarities with other momentum indicators such as the Relative Strength Index and the Stochastic Oscillator, because it is also range-bound (+100 and -100).")]
    public class CMO : Indicator
    {
        #region Variables
        private DataSeries gainSeries;
        private DataSeries lossSeries;
        #endregion

        #region Methods

        protected override void OnInit()
        {
            // Recalculates on every tick, so the current bar's gain, loss and CMO can change until
            // the bar closes.
            CalculateOnClosedBar = false;

            // Helper series hold one value per bar, so Sum(Period) below can read back earlier
            // bars.
            gainSeries = new DataSeries(this);
            lossSeries = new DataSeries(this);

            // Init outputs
            Add(new OutputDescriptor(System.Drawing.Color.Blue, "CMO"));
            // Gain and Loss outputs are filled through Values[1] and Values[2]; only Plots[0] gets
            // the thicker pen.
            Add(new OutputDescriptor(System.Drawing.Color.Blue, "Gain"));
            Add(new OutputDescriptor(System.Drawing.Color.Blue, "Loss"));
            
            OutputDescriptors[0].Pen = new Pen(Color.FromArgb(255, 0, 0, 255), 3);
            IsOverlay = false;
        }

        protected override void OnCalculate()
        {
            // For example, with Period 14, bars 0 to 12 set start to 0, so bar 0 takes the reset
            // branch and every other bar is calculated.
            int start = 1;
            // If period is larger than the history in our data, set start to 0
            if (ProcessingBarIndex + 1 < Period)
            {
                start = 0;
            }

            if (ProcessingBarIndex == start)
            {
                // If we start calculation set CMO to 0, because we cannot calculate CMO from first bar
                gainSeries.Set(0);
                lossSeries.Set(0);
                Outputs[0].Set(0);
                Outputs[1].Set(0);
                Outputs[2].Set(0);
            }
            else
            {
                // Gains and losses come from changes in the bar high, not the close.
                double CurrentHighPrice = High[0];
                double YesterdayHighPrice = High[1];

                CurrentHighPrice = StockCalculator.advancedRoundingStrong(CurrentHighPrice);
                YesterdayHighPrice = StockCalculator.advancedRoundingStrong(YesterdayHighPrice);

                double price = 0.0;

                // Equal highs leave price at 0, which is later counted as a zero gain and a zero
                // loss.
                if (CurrentHighPrice > YesterdayHighPrice)
                {
                    price = CurrentHighPrice - YesterdayHighPrice;
                }
                else if (CurrentHighPrice < YesterdayHighPrice)
                {
                    price = CurrentHighPrice - YesterdayHighPrice;
                }
                price = StockCalculator.advancedRoundingStrong(price);

                double calculationGain;
                double calculationLoss;
                // Zero goes to the gain side, so exactly one of gain and loss can be non-zero.
                if(price >= 0)
                {
                    calculationGain = price;
                    calculationLoss = 0;
                } else
                {
                    calculationGain = 0;
                    calculationLoss = price * -1;
                }
                calculationGain = StockCalculator.advancedRoundingStrong(calculationGain);
                calculationLoss = StockCalculator.advancedRoundingStrong(calculationLoss);

                gainSeries.Set(calculationGain);
                lossSeries.Set(calculationLoss);

                // Sums cover the last Period bars including the current one.
                double SumGain = SUM(gainSeries, Period)[0];
                double SumLoss = SUM(lossSeries, Period)[0];
                // For example, gains summing to 6 and losses to 2 give (6-2)/(6+2)*100 = 50. A
                // flat window where both sums are 0 gives 0 instead of dividing by zero.
                double calculation = (SumGain + SumLoss) == 0 ? 0 : ((SumGain - SumLoss) / (SumGain + SumLoss)) * 100;
                calculation = StockCalculator.advancedRoundingStrong(calculation);
                
                // Insert calculations into outputs
                Outputs[0].Set(calculation);
                Outputs[1].Set(calculationGain);
                Outputs[2].Set(calculationLoss);
                
            }
        }

        #endregion

        #region Properties

        #region IO

        [InputParameter]
        [Description("Numbers of historical bars")]
        public int Period { get; set; } = 14;

        #endregion
        #region Plot ranges

        [XmlIgnore()]
        [Browsable(false)] // this line prevents the data series from being displayed in the indicator data reader and other subscribing components
        public override double UpperRange
        {
            // Matches the formula's bounds: only gains gives +100, only losses gives -100.
            get { return +100; }
        }

        [XmlIgnore()]
        [Browsable(false)]
        public override double LowerRange
        {
            get
            {
                return -100;
            }
        }

        #endregion
        #region Filter

        public override ConditionsFilter ConditionFilter
        {
            get
            {
                // Filter conditions are offered as the oscillator being above or below zero.
                return ConditionsFilter.AboveZeroBelowZero;
            }
        }

       

        #endregion
        #endregion
    }
}
