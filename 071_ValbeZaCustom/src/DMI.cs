using System;
using System.Drawing;
using System.ComponentModel;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
	[Description("The DMI (Directional Movement Index) is similiar to Welles Wilder's Relative Strength Index. But the DMI uses variable time frames vs. the RSI's fixed timeframes.")]
	public class DMI : Indicator
	{		
		#region Variables
		
		private int _Period = 14;
		private DataSeries DiPlus;
		private DataSeries DiMinus;
		private DataSeries Adx;
		
		#endregion
		
		#region Constructor
		public DMI()
		{
			
		}
		#endregion
		
		#region Methods

		
		protected override void OnInit()
		{
			// Five periods plus one bar of warm-up. For example, 14 gives 71.
			RequiredBarsCount = 5 * _Period + 1;
			
			IsStackable 		 = false;
			DiPlus				= new DataSeries(this);
			DiMinus				= new DataSeries(this);
			Adx					= new DataSeries(this);
			IsOverlay = false;
			Add(new OutputDescriptor(Color.Green, "DI+"));
			Add(new OutputDescriptor(Color.Red, "DI-"));
			Add(new OutputDescriptor(Color.Blue, "ADX"));
		}
		
		
		protected override void OnCalculate()
		{
			// Plot DI+/- and ADX
			
			if (this.ProcessingBarIndex <= (2 * _Period + 1))
			{
				DiPlus.Set(0);
				DiMinus.Set(0);
				Adx.Set(0);
			}
			else
			{			
				
				double dHigh = InSeries[0] - InSeries[1];
				// Both values come from Input: dHigh is the rise of the input, and dLow is the
				// previous input minus the current one.
				double dLow = InSeries[1] - InSeries[0];
				
				// At most one of the up and down values is non-zero. When they are equal, both are
				// 0.
				double dUp = (dHigh > 0 && (dHigh > dLow ) ) ? dHigh : 0.0;
				double dDn = (dLow > 0 && (dLow > dHigh)) ? dLow : 0.0;
				
				DiPlus.Set(dUp);
				DiMinus.Set(dDn);
				
				//-- DMI: Difference Plus - Minus
				double DIfMinPlus = Math.Abs(DiPlus.GetValue() - DiMinus.GetValue());
				// Guarded against division by zero, so the result stays within 0 to 1, or is 0
				// when both values are 0.
				double dPos = ((DiPlus.GetValue() + DiMinus.GetValue()) > 0) ? DIfMinPlus / (DiPlus.GetValue() + DiMinus.GetValue()) : 0;
				Adx.Set(dPos);
				// Wilder's smoothing over Period bars: the smoothed moves give DI+ and DI- (the input's change is the
				// sum of the two moves), and the smoothed DX is the ADX.
				double up = SMMA(DiPlus, _Period)[0], dn = SMMA(DiMinus, _Period)[0];
				Outputs[0].Set(up + dn > 0 ? 100 * up / (up + dn) : 0);
				Outputs[1].Set(up + dn > 0 ? 100 * dn / (up + dn) : 0);
				Outputs[2].Set(100 * SMMA(Adx, _Period)[0]);
			}
			
		}
		
		#endregion
		
		#region Properties
		
		
		[Description("Count of historical bars")]
		[InputParameter()]
		public int Period
		{
			get { return _Period; }
			set { _Period = value; }
		}
		
		
		public override double MiddleRange
		{
			get
			{
				return 0;
			}
		}
		
		public override ConditionsFilter ConditionFilter
		{
			get
			{ return ConditionsFilter.DirectionOnly; }
		}

		#endregion
	}	
}
