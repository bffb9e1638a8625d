using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Keltner Channel Hits
    /// Keltner Channels KC {Midline, High Line, and Low Line}: This classical Keltner Channel uses 10-day simple moving average for the midline. The High Line is a 10-day moving average of Highs formula kc_hline_10 = kc_mline_10 + sma(high-low,10). Low Line is a 10-day moving average of Lows formula kc_lline_10 = kc_mline_10 - sma(high-low,10).
    /// </summary>
    [Description("Keltner Channels are volatility-based envelopes placed above and below an EMA. This indicator shares similarities with Bollinger Bands, where the bands are set using the standard deviation. Here, instead of using the standard deviation, Keltner Channels use the Average True Range (ATR) to set the channel distance. Typically, the channels are set two Average True Range values above and two ATRs below the 20-day EMA. The EMA determines the direction and the Average True Range dictates the channel width. Keltner Channels form a trend-following indicator that is applied with the aim of identifying reversals with channel breakouts and channel direction. The channels can also be used to spot overbought and oversold levels when the trend is flat. In his 1960 book, How to Make Money in Commodities, Chester Keltner featured the 'Ten-Day Moving Average Trading Rule,' credited as the original version of Keltner Channels. This version started off with a 10-day SMA of the typical price {(H+L+C)/3)} as the center line. The 10-day SMA of the high-low range was added and subtracted to set the upper and lower channel lines respectively. Linda Bradford Raschke then brought in the more recent version of Keltner Channels in the 1980s. Similarly to Bollinger Bands, this new version made use of a volatility-based indicator, Average True Range (ATR), to set channel width.")]
    public class KeltnerChannel : ThreeChannelsIndicatorBase
    {
        /// <summary>
        /// Runs once before any bar is calculated; plots that Midline, Upper and Lower read must be
        /// added here in index order 0, 1, 2.
        /// </summary>
        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Orange, "Midline"));
            Add(new OutputDescriptor(Color.Blue, "Upper"));
            Add(new OutputDescriptor(Color.Blue, "Lower"));
            _range = new DataSeries(this);
        }
        private DataSeries _range;

    #region Methods

        /// <summary>
        /// Called per bar; OffsetMultiplier scales the band distance, so a multiplier of 0 makes
        /// Upper and Lower equal to Midline.
        /// </summary>
        protected override void OnCalculate()
        {
            // The average of the typical price, and the bands OffsetMultiplier average ranges (high - low) off it; both
            // averages over Period bars, SMA or EMA as MaType says.
            _range.Set(High[0] - Low[0]);
            double middle = MaType == KeltnerChannelMaType.EMA ? EMA(Typical, Period)[0] : SMA(Typical, Period)[0];
            double offset = OffsetMultiplier * (MaType == KeltnerChannelMaType.EMA ? EMA(_range, Period)[0] : SMA(_range, Period)[0]);
            Midline.Set(middle);
            Upper.Set(middle + offset);
            Lower.Set(middle - offset);
        }

    #endregion
    #region Properties

        /// <summary>
        /// Difference between upper and lower band from the mid line
        /// </summary>
        [Description("Difference between upper and lower band from the mid line")]
        [InputParameter]
        [DisplayName("Offset multiplier")]
        public double OffsetMultiplier { get; set; }

        /// <summary>
        /// Count of historical bars
        /// </summary>
        [InputParameter]
        [Description("Count of historical bars")]
        public int Period { get; set; }

        /// <summary>
        /// The chosen type selects which moving average forms the midline; changing it changes
        /// every band value.
        /// </summary>
        [DisplayName("MA type")]
        [InputParameter]
        [Description("Select MovingAverage type used in calculation")]
        public KeltnerChannelMaType MaType { get; set; }

        [Browsable(false)]// this flag will prevent this data series from being displayed in the chart's legend
        [XmlIgnore()]// this is used to prevent this data series from showing up in the indicator's XML-configuration
        public DataSeries Midline
        {
            get
            {
                // Midline, Upper and Lower read Plots by fixed position, so the order in which
                // plots are added decides which series each one returns.
                return this.Outputs[0];
            }
        }

        [Browsable(false)]// this flag will prevent this data series from being displayed in the chart's legend
        [XmlIgnore()]// this is used to prevent this data series from showing up in the indicator's XML-configuration
        public DataSeries Upper
        {
            get
            {
                return this.Outputs[1];
            }
        }

        [Browsable(false)]// this flag will prevent this data series from being displayed in the chart's legend
        [XmlIgnore()]// this is used to prevent this data series from showing up in the indicator's XML-configuration
        public DataSeries Lower
        {
            get
            {
                return this.Outputs[2];
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public override double UpperRange
        {
            // A fixed 0 means no upper range threshold is offered for this channel.
            get { return 0; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public override double LowerRange
        {
            // A fixed 0 means no lower range threshold is offered for this channel.
            get { return 0; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public override IDataSeries Sensor
        {
            // Null means there is no sensor series, so consumers must not dereference it.
            get { return null; }
        }

        public override ConditionsFilter ConditionFilter
        {
            get
            {
                // Both filter directions apply, as the channel has both an upper and a lower band.
                return ConditionsFilter.FilterBoth;
            }
        }

        /// <summary>
        /// LowerIndex, MiddleIndex and UpperIndex give positions into Plots that callers use
        /// through the base class; they must match the plot order set up in OnInit.
        /// </summary>
        public override int LowerIndex
        {
            get
            {
                return 2;
            }
        }

        public override int MiddleIndex
        {
            get
            {
                return 0;
            }
        }

        public override int UpperIndex
        {
            get
            {
                return 1;
            }
        }

        #endregion
    }
}
