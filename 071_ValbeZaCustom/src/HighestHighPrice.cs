/*
 * Plots one overlay line with the highest high of the current bar and the BarsBack bars before it,
 * computed on closed bars. OnCalculate fills the HighestHigh output bar by bar. Until enough bars
 * exist, it copies the first bar's high instead of scanning. The scale override takes tick size
 * and digits from the instrument.
 */
using ValbeZa.API;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

/// <summary>
/// Version: 1.0
/// -------------------------------------------------------------------------
/// Highest High Price shows the highest high achieved within a predefined number of periods.
/// </summary>
namespace ValbeZa.Custom
{
    [Description("Highest High Price shows the highest high achieved within a predefined number of periods.")]
    public class HighestHighPrice : Indicator
    {
        private int barsBack;

        #region Overrides

        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Blue, "HighestHigh"));
            IsOverlay = true;
            Caption = "Highest High Price";
            CalculateOnClosedBar = true;
        }

        protected override void OnCalculate()
        {
            // The scan runs only once more than BarsBack bars lie behind this one, so
            // High[barIndex] never reaches before the first bar. Example: BarsBack 3 at bar 10
            // takes the maximum of High[0] to High[3], which is four bars.
            if (BarsBack < ProcessingBarIndex)
            {
                HighestHigh.Set(0);
                if (BarsBack > 0)
                {
                    for ( int barIndex = 0; barIndex <= BarsBack; barIndex++ ) 
                    {
                        HighestHigh.Set(Math.Max(HighestHigh[0], High[barIndex]));
                    }
                }
                else
                {
                    HighestHigh.Set(Math.Max(HighestHigh[0], High[0]));
                }
            }
            else
            {
                // On the early bars, indexing back by ProcessingBarIndex reaches the series' first
                // bar, so the line holds that bar's high until the scan can start.
                HighestHigh.Set(High[ProcessingBarIndex]);
            }
        }
        #endregion

        #region CalculatePreferedScaleTickSizeAndDigits

        /// <summary>
        /// Ignores max and min; the scale always uses the instrument's tick size and digits.
        /// </summary>
        public override void CalculatePreferedScaleTickSizeAndDigits(double max, double min, out double tickSize, out int digits)
        {
            tickSize = Instrument.TickSize;

            digits = Instrument.Digits;
        }

        #endregion

        #region Properties

        [Browsable(false)]
        public override PriceType InputPriceType
        {
            get { return base.InputPriceType; }
            // Assignments are dropped, so the input price type stays whatever the base class
            // returns.
            set { }
        }

        #endregion

        #region Methods

        #endregion

        #region Properties Public

        [Description("Number of bars required to define a trend when a pattern requires a prevailing trend. A value of zero will disable trend requirement.")]
        [InputParameter]
        [DisplayName("Bars Back")]
        public int BarsBack
        {
            get { return barsBack; }
            set { barsBack = value; }
        }

        #region Plots

        [XmlIgnore()]
        [Browsable(false)]
        public DataSeries HighestHigh
        {
            get { return Outputs[0]; }
        }

        #endregion

        #endregion


    }
}
