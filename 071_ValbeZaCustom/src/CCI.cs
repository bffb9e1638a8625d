using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
  [Description("The Commodity Channel Index (CCI), which was created by Donald Lambert and actually featured in Commodities magazine in 1980, is a versatile indicator that can be used for identifying a new trend or as a warning of extreme conditions. Lambert originally developed the CCI as a means to identify cyclical turns in commodities – however, the indicator can also successfully be applied to ETFs, indices, stocks and various other securities. In general, what CCI does is to measure the current price level relative to an average price level over a specified period of time. When prices are well above their average, CCI is relatively high. When prices are far below their average, CCI is relatively low. This is how CCI can be used for identifying overbought and oversold levels.")]
  public class CCI : Indicator{ 
		#region Variables
		/// <summary>
		/// Period has no default and starts at 0. In that case the loops do not run and every
		/// average divides by zero.
		/// </summary>
		private int period;
		#endregion
		
		#region CCI
		public CCI()
		{
		}
		#endregion
		
		#region OnInit()
		/// <summary>
		/// OnInit() Method.
		/// </summary>
		protected override void OnInit()
		{
		}
		#endregion
		
		#region OnCalculate()
		/// <summary>
		/// OnCalculate() Method.
		/// </summary>
		protected override void OnCalculate()
		{
			double tipi = 0; 
            double cci = 0;
            double smatipi = 0d;  
            double meandeviation = 0d; 
			// Every pass reads bar 0, so smatipi ends up as Period times the current typical
			// price. For example, with high 12, low 8 and close 10, the typical price is 10, and
			// with Period 3 the sum is 30.
			for (int bar= 0;bar<Period;bar++)
            {                
				tipi = (High[0] + Low[0] + Close[0]) / 3; 
                smatipi += tipi; 
            }
			// Because of that sum, datvranga equals the typical price of the current bar rather
			// than a moving average of past bars.
			double datvranga = smatipi / Period; 
            for (int j = 0; j < Period ;j++)
            {
				// GetValue(j) returns this indicator's own earlier output, not past prices, so the
				// deviation depends on previous CCI values.
				meandeviation = meandeviation + (Math.Abs(this.GetValue(j)-datvranga));             
            } 
            double meven = meandeviation / Period; 
            // Because tipi equals datvranga, the numerator is always 0. The result is 0, or NaN
            // when meven is 0.
            cci = (tipi - datvranga) / (0.015 * meven); 
            
            
            OutSeries.Set(cci);
			
			// Values[2] and Values[3] hold constant +100 and -100 guide lines for every bar.
			Outputs[2].Set(100);
			Outputs[3].Set(-100);
		}
		#endregion
		
		#region Properties

		/// <summary>
		/// Gets or sets the Period.
		/// </summary>
		[Description("Count of Bars to calculate the CCI")]
		[InputParameter]
		public int Period
		{
			get { return period; }
			set { period = value; }
		}
		
		/// <summary>
		/// Gets the UpperRange.
		/// </summary>
		[Browsable(false)]
		public override double UpperRange
		{
			get
			{
				return 0;
			}
		}
		
		/// <summary>
		/// Gets the LowerRange.
		/// </summary>
		[Browsable(false)]
		public override double LowerRange
		{
			get
			{
				return 0;
			}
		}
		
		/// <summary>
		/// Gets the Sensor.
		/// </summary>
		[Browsable(false)]
		public override IDataSeries Sensor
		{
			get { return this; }
		}

		/// <summary>
		/// Gets the ConditionFilter.
		/// </summary>
		public override ConditionsFilter ConditionFilter
		{
			get { return ConditionsFilter.OscillatorBoundedZero; }
		}
		#endregion
  }
}
