using System;
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValbeZa.Helper;


namespace ValbeZa.Custom
{
	[Description("The Directional Movement indicator is almost identical to the ADX, with the only difference that the +DM and -DM values are also calculated. These values are then later on used for the DMI.")]
	public class DM : Indicator
	{		
		#region Variables

		private int _Period   = 14;
		private DataSeries xmDat;
		private DataSeries xpDat;
		private DataSeries pdnCM;
		private DataSeries vTP;
		private DataSeries vTR;
		
		#endregion
		#region Methods
		
		protected override void OnInit()
		{
			// Five periods plus one bar of history are requested. For example, the default of 14
			// gives 71.
			RequiredBarsCount = 5 * _Period + 1;
			IsOverlay 		  = false;
			IsStackable		  = false;
			
			// The helper series are created in OnInit and bound to this indicator so they stay
			// aligned with its bars.
			xmDat	= new DataSeries(this);
			xpDat	= new DataSeries(this);
			pdnCM	= new DataSeries(this);
			vTP		= new DataSeries(this);
			vTR		= new DataSeries(this);
			Add(new OutputDescriptor(Color.Green, "DI-Plus"));
			Add(new OutputDescriptor(Color.Red, "DI-Minus"));

		}
		
		protected override void OnCalculate()
		{
			// Calculate DI+/ DI-
			
			CalcDM( _Period );
		}		
		
		#endregion
		#region Properties
		
		// Visible Properties
		
		[Browsable(false)]
		[XmlIgnore()]
		public override double LowerRange
		{
			get { return 0; }
		}
		[Browsable(false)]
		[XmlIgnore()]
		public override double UpperRange
		{
			get { return 0; }
		}
		[InputParameter]
		[Description("Count of historical bars")]
		public int Period
		{
			get { return _Period; }
			set { _Period = value;}
		}
		
		[DisplayName("DI-Plus")]
		[XmlIgnore()]
		[Browsable(false)]
		public DataSeries DiPlus
		{
			// DiPlus and DiMinus expose the internal series directly. Callers get the same series
			// objects, not copies.
			get { return this.xpDat; }
		}
		
		[DisplayName("DI-Minus")]
		[XmlIgnore()]
		[Browsable(false)]
		public DataSeries DiMinus
		{
			get { return this.xmDat; }
		}
		

		public override ConditionsFilter ConditionFilter
		{
			get{ return ConditionsFilter.ExtremeOnly; }
		}
		
		#endregion
		
		#region Helper'
		
		/// <summary>
		/// The share of the last Wilder sum that each bar lets go of.
		/// </summary>
		private double AdxSmooth()
		{
			return 1.0 / _Period;
		}

		/// <summary>
		/// Receives the period as a double. Wilder's directional movement: the up move (vTP) and the down move
		/// (pdnCM) count only where they are the larger; their Wilder sums against the sum of the true range (vTR)
		/// give DI+ and DI-.
		/// </summary>
		private void CalcDM(double nPeriod)
		{
			if (ProcessingBarIndex == 0 || nPeriod <= 0)
			{
				vTP.Set(0);
				pdnCM.Set(0);
				vTR.Set(High[0] - Low[0]);
				return;
			}
			double up = High[0] - High[1], down = Low[1] - Low[0];
			double tr = Math.Max(High[0] - Low[0], Math.Max(Math.Abs(High[0] - Close[1]), Math.Abs(Low[0] - Close[1])));
			vTP.Set(vTP[1] - vTP[1] * AdxSmooth() + (up > down && up > 0 ? up : 0));
			pdnCM.Set(pdnCM[1] - pdnCM[1] * AdxSmooth() + (down > up && down > 0 ? down : 0));
			vTR.Set(vTR[1] - vTR[1] * AdxSmooth() + tr);
			xpDat.Set(vTR[0] == 0 ? 0 : 100 * vTP[0] / vTR[0]);
			xmDat.Set(vTR[0] == 0 ? 0 : 100 * pdnCM[0] / vTR[0]);
			Outputs[0].Set(xpDat[0]);
			Outputs[1].Set(xmDat[0]);
		}
		
		#endregion
	}

}
