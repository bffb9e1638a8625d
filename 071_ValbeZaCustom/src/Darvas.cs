using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    [Description("Former ballroom dancer Nicolas Darvas developed the Darvas boxes as a trading strategy in 1956. Darvas' trading technique consisted of buying into stocks that were trading at new 52-week highs, with accordingly high volumes. When a stock price rises above the previous 52-week high, but then proceeds to fall back to a price not far from that high, a Darvas box is formed. If the price falls too far, this can signify a false breakout. Otherwise, however, the lower price is used as the bottom of the box and the higher price as the top.A box is made up of an upper boundary (top) and a lower boundary (floor). Each new box is created based on a previous box, depicting a “stair” formation. If a new high is not formed after three consecutive days, then the high is labeled as the upper boundary. Following this, the floor is specified based on the lowest price.")]
    public class Darvas : Indicator
    {
        #region private fields

        //STATE MAINTENANCE
        bool bLookingForNewUpperBound = false;
        /// <summary>
        /// Instance fields, so box detection state carries over from one bar to the next.
        /// </summary>
        int CountOfBarsHighNotUpdated = 0;
        bool bUpperBoundUpdatedInPreviousBar = false;
        bool bLookingForNewLowerBound = false;
        int CountOfBarsLowNotUpdated = 0;
        /// <summary>
        /// Three matches the described rule that a high not exceeded for three consecutive days
        /// becomes the upper boundary.
        /// </summary>
        int NoOfBarsToWaitForBreakOut = 3;
        double TempHighestPrice = 0;
        double CurrentBoundHighestPrice = 0;
        double CurrentBoundLowestPrice = 0;
        /// <summary>
        /// Seeded at 1000000, unlike the highest-price fields at 0, because a lowest-price seed of
        /// 0 would already sit below every positive price.
        /// </summary>
        double TempLowestPrice=1000000;
        bool buySignal;
        bool sellSignal;
        #endregion

        #region Lifecycle methods

        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Green, "Upper"));
            Add(new OutputDescriptor(Color.Red, "Lower"));
        }

        /// <summary>
        /// This method is called to calculate the indicator output values.
        /// At this point the indicator output values are not initialized.
        /// Therefore you are unable to update already calculated values like DataSeries[0] at this point.
        /// </summary>
        protected override void OnCalculate()
        {
            // A box's top is a high that NoOfBarsToWaitForBreakOut bars do not pass; its bottom then a low that as many bars
            // do not pass. A close out of a finished box is a breakout, and the search starts again.
            ResetBuySignal();
            ResetSellSignal();
            if (ProcessingBarIndex == 0)
            {
                ResetUpperBoundDetectionState();
                return;
            }
            if (bLookingForNewUpperBound)
                SetUpperBound(ProcessingBarIndex);
            else if (bLookingForNewLowerBound)
                SetLowerBound(ProcessingBarIndex);
            else
                DetectBreakouts();
            if (CurrentBoundHighestPrice > 0 && !bLookingForNewUpperBound && !bLookingForNewLowerBound)
            {
                Upper.Set(CurrentBoundHighestPrice);
                Lower.Set(CurrentBoundLowestPrice);
            }
        }

        /// <summary>
        /// to update upper bound
        /// </summary>
        /// <param name="a"></param>
        private void SetUpperBound(int a)
        {
            if (High[0] > TempHighestPrice)
            {
                TempHighestPrice = High[0];
                CountOfBarsHighNotUpdated = 0;
                bUpperBoundUpdatedInPreviousBar = true;
                return;
            }
            bUpperBoundUpdatedInPreviousBar = false;
            if (++CountOfBarsHighNotUpdated < NoOfBarsToWaitForBreakOut)
                return;
            // The high stood: it is the box's top, and the bottom is looked for from here.
            CurrentBoundHighestPrice = TempHighestPrice;
            bLookingForNewUpperBound = false;
            ResetLowerBoundDetectionState();
        }

        /// <summary>
        /// To reset the state when first time trying to see whether what high price can be considered as upper bound
        /// </summary>
        private void ResetUpperBoundDetectionState()
        {
            bLookingForNewUpperBound = true;
            bLookingForNewLowerBound = false;
            bUpperBoundUpdatedInPreviousBar = false;
            CountOfBarsHighNotUpdated = 0;
            TempHighestPrice = High[0];
        }

        /// <summary>
        /// to update lower bound
        /// </summary>
        /// <param name="a"></param>
        private void SetLowerBound(int a)
        {
            // A high above the top spoils the box: its top is looked for again.
            if (High[0] > CurrentBoundHighestPrice)
            {
                ResetUpperBoundDetectionState();
                return;
            }
            if (Low[0] < TempLowestPrice)
            {
                TempLowestPrice = Low[0];
                CountOfBarsLowNotUpdated = 0;
                return;
            }
            if (++CountOfBarsLowNotUpdated < NoOfBarsToWaitForBreakOut)
                return;
            CurrentBoundLowestPrice = TempLowestPrice;
            bLookingForNewLowerBound = false;
        }

        /// <summary>
        /// to reset lower bound state
        /// </summary>
        private void ResetLowerBoundDetectionState()
        {
            bLookingForNewLowerBound = true;
            CountOfBarsLowNotUpdated = 0;
            TempLowestPrice = Low[0];
        }

        /// <summary>
        /// To set up buy signal
        /// </summary>
        private void SetBuySignal()
        {
            buySignal = true;
        }

        /// <summary>
        /// to set sell signal
        /// </summary>
        private void SetSellSignal()
        {
            sellSignal = true;
        }

        /// <summary>
        /// to detect breakout
        /// </summary>
        private void DetectBreakouts()
        {
            if (Close[0] > CurrentBoundHighestPrice)
            {
                SetBuySignal();
                ResetUpperBoundDetectionState();
            }
            else if (Close[0] < CurrentBoundLowestPrice)
            {
                SetSellSignal();
                ResetUpperBoundDetectionState();
            }
        }

        private void ResetBuySignal()
        {
            buySignal = false;
        }

        private void ResetSellSignal()
        {
            sellSignal = false;
        }

        #endregion

        #region Properties

        #region OUTPUT

        [XmlIgnore()]
        [Browsable(false)]
        public bool BuySignal
        {
            get { return buySignal; }
            set { buySignal = value; }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries Lower
        {
            get { return Outputs[1]; }
        }

        [XmlIgnore()]
        [Browsable(false)]
        public bool SellSignal
        {
            get { return sellSignal; }
            set { sellSignal = value; }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries Upper
        {
            get { return Outputs[0]; }
        }

        #endregion
        #endregion
    }
}
