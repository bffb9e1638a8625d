using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    /// <summary>
    /// The Money Flow Index (MFI) is an oscillator that uses both price and volume to measure buying and selling pressure. Created by Gene Quong and Avrum Soudack, MFI is also known as volume-weighted [RSI][RSI]. MFI starts with the typical price for each period. Money flow is positive when the typical price rises (buying pressure) and negative when the typical price declines (selling pressure). A ratio of positive and negative money flow is then plugged into an RSI formula to create an oscillator that moves between zero and one hundred. As a momentum oscillator tied to volume, the Money Flow Index (MFI) is best suited to identify reversals and price extremes with a variety of signals.
    /// </summary>
    [Description("The Money Flow Index (MFI) is an oscillator that uses both price and volume to measure buying and selling pressure. Created by Gene Quong and Avrum Soudack, MFI is also known as volume-weighted [RSI][RSI]. MFI starts with the typical price for each period. Money flow is positive when the typical price rises (buying pressure) and negative when the typical price declines (selling pressure). A ratio of positive and negative money flow is then plugged into an RSI formula to create an oscillator that moves between zero and one hundred. As a momentum oscillator tied to volume, the Money Flow Index (MFI) is best suited to identify reversals and price extremes with a variety of signals.")]
	public class MFI : Indicator
	{
        /// <summary>
        /// Number of bars the indicator looks back over. It is held only here and set through
        /// Period.
        /// </summary>
        private int period;
        /// <summary>
        /// Per-bar series, so each bar keeps its own positive and negative flow value next to the
        /// price data.
        /// </summary>
        private DataSeries positiveFlow;
        private DataSeries negativeFlow;

		#region OnInit()

        protected override void OnInit()
        {
            IsOverlay = false;
            positiveFlow = new DataSeries(this);
            negativeFlow = new DataSeries(this);
            Add(new OutputDescriptor(System.Drawing.Color.Orange, "MFI"));
        }

		#endregion

		#region OnCalculate()

		///<summary>
		///Calculated. Entry point to calculate your indicator with your own formula.
		///</summary>
        protected override void OnCalculate()
        {
            // The money flow (typical price × volume) counts as positive when the typical price rises, as negative
            // when it falls; MFI = 100 - 100 / (1 + positive / negative) over the last Period bars.
            double flow = Typical[0] * Volume[0];
            positiveFlow.Set(ProcessingBarIndex > 0 && Typical[0] > Typical[1] ? flow : 0);
            negativeFlow.Set(ProcessingBarIndex > 0 && Typical[0] < Typical[1] ? flow : 0);
            if (period <= 0 || ProcessingBarIndex < period)
                return;
            double positive = 0, negative = 0;
            for (int barsAgo = 0; barsAgo < period; barsAgo++)
            {
                positive += positiveFlow[barsAgo];
                negative += negativeFlow[barsAgo];
            }
            OutSeries.Set(negative == 0 ? 100 : 100 - 100 / (1 + positive / negative));
        }
		#endregion

		#region Properties

		///<summary>
		///Count of historical bars
		///</summary>
        [Description("Count of historical bars")]
        [InputParameter]
        public int Period
        {
            get { return period; }
            set { period = value; }
        }

        /// <summary>
        /// XmlIgnore keeps this value out of the saved settings, and Browsable(false) hides it from
        /// the property grid, so users cannot edit it.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public override double UpperRange
        {
            get
            {
                // Both range overrides return 0, whatever the bar data.
                return 0;
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public override double LowerRange
        {
            get
            {
                return 0;
            }
        }

        public override ConditionsFilter ConditionFilter
        {
            get
            {
                // Offers the indicator to condition filters as an oscillator compared against
                // levels, not as a plain series of values.
                return ConditionsFilter.OscillatorLevels;
            }
        }
		#endregion
    }
}
