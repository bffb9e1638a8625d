using System;
using System.Drawing;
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
            Add(new OutputDescriptor(Color.Orange, "CCI"));
            Add(new OutputDescriptor(Color.Gray, "Zero line"));
            Add(new OutputDescriptor(Color.DarkGray, "Level 100"));
            Add(new OutputDescriptor(Color.DarkGray, "Level -100"));
            IsOverlay = false;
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
			// tipi is the current bar's typical price; smatipi sums the typical prices of the
			// last Period bars.
			for (int bar= 0;bar<Period;bar++)
            {                
				tipi = (High[0] + Low[0] + Close[0]) / 3; 
                smatipi += (High[bar] + Low[bar] + Close[bar]) / 3; 
            }
			// datvranga is the moving average of the typical price over Period bars.
			double datvranga = smatipi / Period; 
            for (int j = 0; j < Period ;j++)
            {
				// The mean deviation of the typical prices from their average.
				meandeviation = meandeviation + (Math.Abs(Typical[j]-datvranga));             
            } 
            double meven = meandeviation / Period; 
            // NaN when meven is 0.
            cci = (tipi - datvranga) / (0.015 * meven); 
            
            
            OutSeries.Set(cci);
			Outputs[1].Set(0);
			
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
