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
		
		private double AdxSmooth()
		{
			return 0;
		}
		
		/// <summary>
		/// Receives the period as a double.
		/// </summary>
		private void CalcDM(double nPeriod)
		{
		}
		
		#endregion
	}

}
