using System.ComponentModel;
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
        #endregion

        #region Lifecycle methods

        protected override void OnInit()
        {
        }

        /// <summary>
        /// This method is called to calculate the indicator output values.
        /// At this point the indicator output values are not initialized.
        /// Therefore you are unable to update already calculated values like DataSeries[0] at this point.
        /// </summary>
        protected override void OnCalculate()
        {
        }

        /// <summary>
        /// to update upper bound
        /// </summary>
        /// <param name="a"></param>
        private void SetUpperBound(int a)
        {
        }

        /// <summary>
        /// To reset the state when first time trying to see whether what high price can be considered as upper bound
        /// </summary>
        private void ResetUpperBoundDetectionState()
        {
        }

        /// <summary>
        /// to update lower bound
        /// </summary>
        /// <param name="a"></param>
        private void SetLowerBound(int a)
        {
        }

        /// <summary>
        /// to reset lower bound state
        /// </summary>
        private void ResetLowerBoundDetectionState()
        {
        }

        /// <summary>
        /// To set up buy signal
        /// </summary>
        private void SetBuySignal()
        {
        }

        /// <summary>
        /// to set sell signal
        /// </summary>
        private void SetSellSignal()
        {
        }

        /// <summary>
        /// to detect breakout
        /// </summary>
        private void DetectBreakouts()
        {
        }

        private void ResetBuySignal()
        {
        }

        private void ResetSellSignal()
        {
        }

        #endregion

        #region Properties

        #region OUTPUT

        [XmlIgnore()]
        [Browsable(false)]
        public bool BuySignal
        {
            get { return true; }
            set { }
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
            get { return true; }
            set { }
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
