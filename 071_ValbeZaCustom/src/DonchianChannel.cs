using System;
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
	[Description("The Donchian channel can also be called the '4-week-rule'; this is how it works: when the current price reaches a peak above the high of the past 4 weeks, a new long position is opened. If a short position is open simultaneously, it is closed. This works vice versa with shorts. The  Donchian channel trading system is a purely trend-following system based on the concept “buy when it is strong, sell when it is weak”. The famous “Turtles” also employed this breakout system. This indicator displays the highs and lows of the last n days as lines above and below the price development. 20 days represent 4 weeks. ")]
	public class DonchianChannel : ThreeChannelsIndicatorBase
	{
		protected override void OnInit()
		{
			Add(new OutputDescriptor(Color.Orange, "Mean"));
			Add(new OutputDescriptor(Color.Blue, "Upper"));
			Add(new OutputDescriptor(Color.Blue, "Lower"));
		}

		/// <summary>
		/// The highest and the lowest price of the last Period bars (highs and lows, or closes), and their mean.
		/// </summary>
		protected override void OnCalculate()
		{
			int count = Math.Min(Period, ProcessingBarIndex + 1);
			if (count <= 0) return;
			IDataSeries highs = Mode == DonchianChannelMode.OnClose ? Close : High;
			IDataSeries lows = Mode == DonchianChannelMode.OnClose ? Close : Low;
			double upper = highs[0], lower = lows[0];
			for (int i = 1; i < count; i++)
			{
				upper = Math.Max(upper, highs[i]);
				lower = Math.Min(lower, lows[i]);
			}
			Upper.Set(upper);
			Lower.Set(lower);
			Mean.Set((upper + lower) / 2);
		}

		[Description("Numbers of historical bars")]
		[InputParameter]
		public int Period { get; set; }

		[Description("Calculate on High/Low or Close")]
        [InputParameter]
        public DonchianChannelMode Mode { get; set; }

        [Browsable(false)]
        [XmlIgnore]
        public DataSeries Lower
        {
            // Lower is the third output slot; LowerIndex below returns 2 and must keep pointing at
            // the same slot.
            get { return Outputs[2]; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public DataSeries Mean
        {
            // Mean is output slot 0, not the middle of the band order, so MiddleIndex returns 0 to
            // match it.
            get { return Outputs[0]; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public DataSeries Upper
        {
            // Upper is output slot 1; UpperIndex returns 1 and the two must change together.
            get { return Outputs[1]; }
        }

		/// <summary>
		/// The Range of the IDataSeries Upper.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public override double UpperRange
		{
			get 
			{
				// Always zero, so the condition designer is given no fixed upper bound for this
				// channel.
				return 0;
			}
		}

		/// <summary>
		/// The Range of the IDataSeries Lower.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public override double LowerRange
		{
			get
			{
				return 0;
			}
		}
		
		[Browsable(false)]
		[XmlIgnore]
		public override IDataSeries Sensor
		{
			get
			{
				// Returns null, so this indicator offers no sensor series.
				return null;
			}
		} 
		/// <summary>
		/// The ConditionFilter this Indicator will be assigned to, when used in the Conditional Designer
		/// </summary>
		/// <value>
		/// The condition filter.
		/// </value>
		public override ConditionsFilter ConditionFilter
		{
			// BarRange places the channel among filters that compare values against the bar's
			// price range.
			get { return ConditionsFilter.BarRange; }
		}
		/// <value>
		/// The index of the lower.
		/// </value>
		public override int LowerIndex
		{
			// Must match the slot read by Lower; a mismatch would make the designer read the wrong
			// line.
			get { return 2; }
		}
		/// <value>
		/// The index of the middle.
		/// </value>
        public override int MiddleIndex
		{
			get { return 0; }
		}
		/// <value>
		/// The index of the upper.
		/// </value>
		public override int UpperIndex
		{
			get { return 1; }
		}
	}
}
