using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;


namespace ValbeZa.Custom
{
	[Description("The indicator Outside Bars is an outdated version of the [InsideBarsMT].")]
	public class OutsideBars : Indicator
	{
		private Color _markerColor;
		private int _opacity;
		private int _tolerance;
		private int _stopOffset;
		private BoolSeries _isInsideBar;
		private BoolSeries _isOutsideBar;
		private DataSeries _lastHighBeforeOutsideBar;
		private DataSeries _lastLowBeforeOutsideBar;

		protected override void OnInit()
		{
		}
		
		/// <summary>
		/// Every lifecycle method is empty, so the series below are never filled and the indicator
		/// draws nothing.
		/// </summary>
		protected override void OnStart()
		{
		}
		
		protected override void OnCalculate()
		{
		}
		
		[Browsable(false)]
		[XmlIgnore()]
		public BoolSeries IsInsideBar
		{
			get
			{
				// Always returns null instead of _isInsideBar, so callers must null-check before
				// indexing.
				return default(BoolSeries);
			}
		}
		
		[XmlIgnore()]
		[Browsable(false)]
		public BoolSeries IsOutsideBar
		{
			get
			{
				return default(BoolSeries);
			}
		}
		
		[XmlIgnore()]
		[Browsable(false)]
		public DataSeries LastHighBeforeOutsideBar
		{
			get
			{
				return default(DataSeries);
			}
		}
		
		[Browsable(false)]
		[XmlIgnore()]
		public DataSeries LastLowBeforeOutsideBar
		{
			get
			{
				return default(DataSeries);
			}
		}
		
		[XmlIgnore()]
		[Description("Background color of InsideBars.")]
		[DisplayName("2. Color")]
		[InputParameter()]
		public Color MarkerColor
		{
			get
			{
				// Only MarkerColor reads its backing field, but the setter discards input, so
				// _markerColor stays at its default.
				return _markerColor;
			}
			set
			{
			}
		}
		
		/// <summary>
		/// The getter returns null and the setter discards input, so the colour is not restored
		/// from a saved layout.
		/// </summary>
		[Browsable(false)]
		public string MarkerColorUpSerialize
		{
			get
			{
				return default(string);
			}
			set
			{
			}
		}
		
		[Description("Opacity of background color.")]
		[InputParameter()]
		[DisplayName("3. Opacity")]
		public int Opacity
		{
			get
			{
				// Opacity, Tolerance and StopOffset always read as zero and ignore any value set.
				return default(int);
			}
			set
			{
			}
		}
		
		[Description("Number of ticks that an InsideBar can exceed it's coresponding OutsideBar (see help).")]
		[DisplayName("4. Tolerance")]
		[InputParameter()]
		public int Tolerance
		{
			get
			{
				return default(int);
			}
			set
			{
			}
		}
		
		[DisplayName("5. Stop offset")]
		[Description("Number of ticks that the stop must exceed the OutsideBars high/low (see help).")]
		[InputParameter()]
		public int StopOffset
		{
			get
			{
				return default(int);
			}
			set
			{
			}
		}
	}
}
