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
			Add(new Plot(new Pen(Color.Orange, 3), PlotStyle.Line, "Default"));
		}
		
		protected override void OnCalculate()
		{
			// The value is computed by the platform from the closes over Period bars.
			Value.Set(Bars.GetGoodnessOfFit(Bars.Close, Period));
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
