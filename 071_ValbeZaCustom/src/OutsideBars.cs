using System;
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

		/// <summary>
		/// The high and low of the outside bar in effect (both 0 while none is) and its bar index.
		/// </summary>
		private double _outsideHigh;
		private double _outsideLow;
		private int _outsideIndex;

		protected override void OnInit()
		{
			_isInsideBar = new BoolSeries(this);
			_isOutsideBar = new BoolSeries(this);
			_lastHighBeforeOutsideBar = new DataSeries(this);
			_lastLowBeforeOutsideBar = new DataSeries(this);
			IsOverlay = true;
		}
		
		/// <summary>
		/// No outside bar is in effect when the calculation starts.
		/// </summary>
		protected override void OnStart()
		{
			_outsideHigh = _outsideLow = 0;
			_outsideIndex = -1;
		}
		
		/// <summary>
		/// A bar inside the last bar's range (exceeding it by at most Tolerance ticks) makes the last bar an outside
		/// bar; the bars after it that stay inside its range are inside bars, marked in the background, until one
		/// breaks out. While it is in effect, its high and low widened by StopOffset ticks are the stop levels.
		/// </summary>
		protected override void OnCalculate()
		{
			if (ProcessingBarIndex == 0)
				return;
			double tolerance = Tolerance * TickSize;
			bool active = _outsideHigh != 0 || _outsideLow != 0;
			if (!(active && High[0] <= _outsideHigh + tolerance && Low[0] >= _outsideLow - tolerance))
			{
				if (High[0] > High[1] + tolerance || Low[0] < Low[1] - tolerance)
				{
					_outsideHigh = _outsideLow = 0;
					return;
				}
				_outsideHigh = High[1];
				_outsideLow = Low[1];
				_outsideIndex = ProcessingBarIndex - 1;
				_isOutsideBar.Set(1, true);
			}
			_isInsideBar.Set(true);
			_lastHighBeforeOutsideBar.Set(_outsideHigh + StopOffset * TickSize);
			_lastLowBeforeOutsideBar.Set(_outsideLow - StopOffset * TickSize);
			AddChartRectangle("OutsideBars" + _outsideIndex, true, Bars.GetTime(_outsideIndex), _outsideHigh, Bars.GetTime(ProcessingBarIndex), _outsideLow,
				MarkerColor, Color.FromArgb(Math.Max(0, Math.Min(255, Opacity * 255 / 100)), MarkerColor), false);
		}
		
		[Browsable(false)]
		[XmlIgnore()]
		public BoolSeries IsInsideBar
		{
			get
			{
				return _isInsideBar;
			}
		}
		
		[XmlIgnore()]
		[Browsable(false)]
		public BoolSeries IsOutsideBar
		{
			get
			{
				return _isOutsideBar;
			}
		}
		
		[XmlIgnore()]
		[Browsable(false)]
		public DataSeries LastHighBeforeOutsideBar
		{
			get
			{
				return _lastHighBeforeOutsideBar;
			}
		}
		
		[Browsable(false)]
		[XmlIgnore()]
		public DataSeries LastLowBeforeOutsideBar
		{
			get
			{
				return _lastLowBeforeOutsideBar;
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
				return _markerColor;
			}
			set
			{
				_markerColor = value;
			}
		}
		
		/// <summary>
		/// The marker colour as a string, for the saved layout (MarkerColor is not serialized).
		/// </summary>
		[Browsable(false)]
		public string MarkerColorUpSerialize
		{
			get
			{
				return SerializableColor.ToString(_markerColor);
			}
			set
			{
				_markerColor = SerializableColor.FromString(value);
			}
		}
		
		[Description("Opacity of background color.")]
		[InputParameter()]
		[DisplayName("3. Opacity")]
		public int Opacity
		{
			get
			{
				return _opacity;
			}
			set
			{
				_opacity = value;
			}
		}
		
		[Description("Number of ticks that an InsideBar can exceed it's coresponding OutsideBar (see help).")]
		[DisplayName("4. Tolerance")]
		[InputParameter()]
		public int Tolerance
		{
			get
			{
				return _tolerance;
			}
			set
			{
				_tolerance = value;
			}
		}
		
		[DisplayName("5. Stop offset")]
		[Description("Number of ticks that the stop must exceed the OutsideBars high/low (see help).")]
		[InputParameter()]
		public int StopOffset
		{
			get
			{
				return _stopOffset;
			}
			set
			{
				_stopOffset = value;
			}
		}
	}
}
