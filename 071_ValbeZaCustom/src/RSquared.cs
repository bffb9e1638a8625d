using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;

namespace ValbeZa.Custom
{	
	/// <summary>
	/// The R-Squared indicator is one of the indicators belonging to the linear regression series. R-Squared is the correlation coefficient that describes the quality of the linear regression line. R-Squared derives its name from the calculation, since the value is the square of the correlation coefficient, which in the discipline of mathematics is prefixed with the Greek letter Rho (P).
	/// </summary>
	[Description("The R-Squared indicator is one of the indicators belonging to the linear regression series. R-Squared is the correlation coefficient that describes the quality of the linear regression line. R-Squared derives its name from the calculation, since the value is the square of the correlation coefficient, which in the discipline of mathematics is prefixed with the Greek letter Rho (P).")]
	public class RSquared : Indicator
	{
		private int period;

		protected override void OnInit()
		{
			IsOverlay = false;
			Add(new OutputDescriptor(new Pen(Color.Orange, 3), OutputSerieDrawStyle.Line, "Default"));
		}
		
		protected override void OnCalculate()
		{
			// The goodness of fit of the closes over Period bars.
			OutSeries.Set(GetGoodnessOfFit(Close, Period));
		}

		/// <summary>
		/// R squared of the least-squares line through the last period values of the series: 1 for
		/// values on a straight line, 0 when the line explains nothing.
		/// </summary>
		private double GetGoodnessOfFit(IDataSeries series, int period)
		{
			int count = System.Math.Min(period, ProcessingBarIndex + 1);
			if (count < 2)
				return 0;
			double sumX = 0, sumY = 0, sumXY = 0, sumXX = 0, sumYY = 0;
			for (int x = 0; x < count; x++)
			{
				double y = series[count - 1 - x];
				sumX += x;
				sumY += y;
				sumXY += x * y;
				sumXX += x * x;
				sumYY += y * y;
			}
			double covariance = count * sumXY - sumX * sumY;
			double variance = (count * sumXX - sumX * sumX) * (count * sumYY - sumY * sumY);
			return variance <= 0 ? 0 : covariance * covariance / variance;
		}
	
		[Description("Numbers of historical bars")]
		[InputParameter]
		public int Period
		{
			get{
				return period;}
			set{period = value;}
		}
		
		/// <summary>
		/// The 80 and 20 levels feed the manual level crossing conditions.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public override double UpperRange
		{
			get{
				return 80.0;}
		}
			
		[Browsable(false)]
		[XmlIgnore]
		public override double LowerRange
		{
			get{
				return 20.0;}
		}
		
		public override ConditionsFilter ConditionFilter
		{
			get	{return ConditionsFilter.ConditionsForPriceValueCrossingManualLevelAboveClosingPrice | ConditionsFilter.ConditionsForPriceValueCrossingManualLevelBelowClosingPrice;}
		}
	}
}
