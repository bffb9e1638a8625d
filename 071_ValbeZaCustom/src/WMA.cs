using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
	[Description("The Weighted Moving Average is the most well-known of the weighted averages. It is used to identify and react to price changes more quickly. Current prices are given higher weighting than older values. An additional advantage is that bad signals in sideways markets are minimized. The WMA smoothes the price changes and allows for more efficient trade identification.")]
	public class WMA : Indicator
    {
		private double _startValue;
		private int _divider;
		private int _index;
		private double _lastValue;
		private double _deducted;


        protected override void OnInit()
        {
		}


        protected override void OnCalculate()
        {
           
		}

		[InputParameter]
		[Description("Count of historical bars ")]
		public int Period { get; set; }

		/// <summary>
		/// Browsable(false) and XmlIgnore keep this value out of the settings grid and out of saved
		/// settings.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public override double MiddleRange
		{
			get
			{
				// 0 is the middle reference level this average reports to the chart.
				return (double)0;
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public override IDataSeries Sensor
		{
			get
			{
				// This indicator provides no sensor series, so callers reading Sensor get null.
				return null;
			}
		}


		public override ConditionsFilter ConditionFilter
		{
			get
			{
                // Places the WMA in the moving-average group of the condition filter.
                return ConditionsFilter.Moving_Average;
			}
		}
	}

}
