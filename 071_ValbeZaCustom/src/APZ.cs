using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    [Description("This is a technical indicator developed by Lee Leibfarth in 2006. The Adaptive Price Zone is a volatility-based indicator shown as a set of bands laid over a price chart. The APZ, which is particularly useful in non-trending, choppy markets, was developed with the aim of helping traders to find potential turning points in the markets. The APZ is based on a short-term, double-smoothed EMA that reacts rapidly to price changes with reduced lag. It works in the following way: the bands create a channel that envelopes the average price and tracks price changes. If the price crosses over the upper band of the zone, this creates an opportunity for the trader to trade a reversal. For the lower band, the reverse is true.")]
    public class APZ : Indicator
    {
		#region Variables
		/// <summary>
		/// Defaults of 4.5 for the band percentage and 20 bars.
		/// </summary>
		private double _BandPct = 4.5;
		private int _Period = 20;
		private DataSeries _range;
		#endregion

		#region Properties
		
		#region Series
				
		/// <summary>
        /// Gets the lower.
        /// </summary>
        /// <value>
        /// The lower.
        /// </value>
		[Browsable(false)]
		[XmlIgnore()]
		public DataSeries Lower
		{
			// Upper and Lower are hidden from the grid and XML because they are outputs, not
			// settings.
			get
			{
				return Outputs[1];
			}
		}

        /// <summary>
        /// Gets the upper.
        /// </summary>
        /// <value>
        /// The upper.
        /// </value>
		[Browsable(false)]
		[XmlIgnore()]
		public DataSeries Upper
		{
			get
			{
				return Outputs[0];
			}
		}
		#endregion

        [InputParameter]
        [Description("Deviation")]
		public double BandPct
		{ get { return _BandPct; } set { _BandPct = value; } }

        [InputParameter]
        [Description("Count of historical bars")]
		public int Period
		{ get { return _Period; } set { _Period = value; } }

		/// <summary>
		/// Private and always 0; nothing shown reads it.
		/// </summary>
		private int Offset
		{ get { return 0; } }


		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="APZ" /> class.
		/// </summary>
        public APZ()
		{
			
		}
		#endregion
		
		#region Methods
		#region OnInit
		/// <summary>
		/// Called when [init].
		/// </summary>
		protected override void OnInit()
		{
			Add(new OutputDescriptor(Color.Blue, "Upper"));
			Add(new OutputDescriptor(Color.Blue, "Lower"));
			_range = new DataSeries(this);
		}
		#endregion
		/// <summary>
		/// Calculate the indicator.
		/// </summary>
		protected override void OnCalculate()
		{
			// The bands stand BandPct double-smoothed bar ranges around the double-smoothed close, both smoothed
			// over the square root of Period bars (20 gives 4).
			int period = (int)Math.Round(Math.Sqrt(Period));
			_range.Set(High[0] - Low[0]);
			double middle = EMA(EMA(Close, period), period)[0];
			double offset = BandPct * EMA(EMA(_range, period), period)[0];
			Upper.Set(middle + offset);
			Lower.Set(middle - offset);
		}
		#endregion
    }
}
