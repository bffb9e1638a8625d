using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
	/// <summary>
	/// GetDayBar.
	/// </summary>
	[Description("GetDayBar")]
	[TimeFrameRequirements(new string[] { "1 Day" })]
	public class GetDayBar : Indicator
	{
		// Static and read-only, so every instance shares this one daily time frame.
		private static readonly ITimeFrame basetimeFrame =
		 ValbeZa.Plugins.TimeFrame.Day1;



		#region Object Properties
		/// <value>
		///  Open of the bar
		/// </value>
        [Browsable(false)]
        [XmlIgnore]
        [ConditionalValue]
		public double Open
		{
			// Each value below is read from PriceInputCandle, the bar chosen through DaysAgo on
			// the daily series.
			get { return PriceInputCandle.Open; }
		}

			/// <value>
			///  High of the bar
			/// </value>
        [Browsable(false)]
        [XmlIgnore]
        [ConditionalValue]
		public double High
		{
			get { return PriceInputCandle.High; }
		}

			/// <value>
			///  Low of the bar
			/// </value>
        [Browsable(false)]
        [XmlIgnore]
        [ConditionalValue]
		public double Low
		{
			get { return PriceInputCandle.Low; }
		}

			/// <value>
			///  Close of the bar
			/// </value>
        [Browsable(false)]
        [XmlIgnore]
        [ConditionalValue]
		public double Close
		{
			get { return PriceInputCandle.Close; }
		}

			/// <value>
			///  Time of the bar
			/// </value>
        [Browsable(false)]
        [XmlIgnore]
        [ConditionalValue]
		public DateTime Time
		{
			// Converted to local time, so the result depends on the machine's time zone setting.
			get { return PriceInputCandle.Time.ToLocalTime(); }
		}

			/// <value>
			///  Median (H+L)/2 of the bar
			/// </value>
        [Browsable(false)]
        [XmlIgnore]
        [ConditionalValue]
		public double Median
		{
			get { return PriceInputCandle.Median; }
		}

			/// <value>
			///  Typical (H+L+C)/3 of the bar
			/// </value>
        [Browsable(false)]
        [XmlIgnore]
        [ConditionalValue]
		public double Typical
		{
			get { return PriceInputCandle.Typical; }
		}
			/// <value>
			///  Volume of the bar
			/// </value>
        [Browsable(false)]
        [XmlIgnore]
        [ConditionalValue]
		public double Volume
		{
			get { return PriceInputCandle.Volume; }
		}

			/// <value>
			///  Weighted (H+L+2C)/4 of the bar
			/// </value>
        [Browsable(false)]
        [XmlIgnore]
        [ConditionalValue]
		public double Weighted
		{
			get { return PriceInputCandle.Weighted; }
		}
		#endregion

        /// <summary>
        /// The daily bar DaysAgo days back.
        /// </summary>
        private DayCandle PriceInputCandle
        {
            get { return new DayCandle(MultiBars.GetBars(basetimeFrame)[DaysAgo]); }
        }

        /// <summary>
        /// A daily bar with its derived prices.
        /// </summary>
        private sealed class DayCandle
        {
            private readonly IBar bar;

            public DayCandle(IBar bar)
            {
                this.bar = bar;
            }

            public double Open { get { return bar.Open; } }
            public double High { get { return bar.High; } }
            public double Low { get { return bar.Low; } }
            public double Close { get { return bar.Close; } }
            public DateTime Time { get { return bar.Time; } }
            public double Volume { get { return bar.Volume; } }
            public double Median { get { return (bar.High + bar.Low) / 2; } }
            public double Typical { get { return (bar.High + bar.Low + bar.Close) / 3; } }
            public double Weighted { get { return (bar.High + bar.Low + 2 * bar.Close) / 4; } }
        }

        #region Input Parameters
        /// <summary>
		/// [get / set] DaysAgo
		/// </summary>
		[Description("Days Ago")]
        [InputParameter]
		public int DaysAgo { get; set; }

		#endregion

        /// <summary>
        /// [get / set] Price type to use in indicator calculations
        /// </summary>
		[Browsable(false)]
		public override PriceType InputPriceType 
		{
			get
			{
				// Reads are passed to the base class, but the setter ignores every value, so the
				// price type can't be changed here.
				return base.InputPriceType;
			}
			// Left empty on purpose so that loading saved settings can't change the input price
			// type.
			set
			{
			}
		}
	  	
		/// <summary>
		/// [get / set] Time frame to use for input data e.g. time frame to apply calculations
		/// </summary>
		[Browsable(false)]
		public override ITimeFrame TimeFrame
		{
			get
			{
				// Always null; the daily data comes from the TimeFrameRequirements attribute
				// rather than this property.
				return null;
			}
			// Assignments are dropped, which keeps the indicator on the daily time frame it
			// requires.
			set
			{
			}
		}
	}
}
