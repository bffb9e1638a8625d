/*
 * Finds swing highs and lows through SwingHandler on each calculation and sorts them into three
 * kinds of level: open resistances, open supports and broken historical levels. It draws each
 * level as a horizontal band on the price chart. OnCalculate rebuilds the four lists and stores
 * the band height (ATR(14) times ATRRangeFactor) in the single output. OnPaint reads that latest
 * height and whatever lists the last calculation left. The getters and Closest properties expose
 * the same lists, and the string colour properties carry the colours through XML.
 */
namespace ValmeTor.Base.Indicators
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Xml.Serialization;
	using ValbeZa.API;
	using ValbeZa.Custom;
	using ValbeZa.Helper;
	[Description("Detects the major highs and lows of the chart, you can set the sensibility either very high to get only the most important highs displayed, or quite low to get also the smaller local highs displayed. The basis of this indicator is the Swing-indicator.")]
	public class SupportResistanceAreas : Indicator
	{
		private class SwingPoint
		{
			public double Primary;
			public double Secondary;
			public int BarIndex;
		}
		private int _sensibility;
		private double _atrRangeFactor;
		private int _fill;
		private Color _aufwaertsHoch;
		private Color _abwaertsHoch;
		private Color _aufwaertsTief;
		private Color _abwaertsTief;
		private SwingHandler _hndl;
		private UniqueSortedList _historicalResistances;
		private UniqueSortedList _historicalSupports;
		private UniqueSortedList _resistances;
		private UniqueSortedList _supports;
		private int _opacity;
		protected override void OnInit()
		{
			// The output pen is transparent, so the stored area value is never drawn as a line.
			// The bands come only from OnPaint.
			Add(new OutputDescriptor(new Pen(Color.Transparent, 1), "SupportResistanceArea"));
			IsOverlay = true;
			_resistances = new UniqueSortedList();
			_supports = new UniqueSortedList();
			_historicalResistances = new UniqueSortedList();
			_historicalSupports = new UniqueSortedList();
		}
		/// <summary>
		/// The swings of SwingHandler (SensibilityFactor bars each side) that the price has not
		/// traded through are the resistances above and the supports below the close; those it has
		/// broken are kept as historical levels. A level within the area (ATR(14) times
		/// ATRRangeFactor) of a more recent one of its list is not added again. The area is put out.
		/// </summary>
		protected override void OnCalculate()
		{
			// When SensibilityFactor is zero or negative, nothing is set for this bar and the
			// lists from the previous call stay as they were.
			if (SensibilityFactor <= 0)
				return;
			_hndl = SwingHandler(InSeries, SensibilityFactor, SensibilityFactor);
			double area = ATR(14)[0] * ATRRangeFactor;
			double close = Close[0];
			// The lists are replaced on every call, so levels never pile up across bars.
			_resistances = new UniqueSortedList();
			_supports = new UniqueSortedList();
			_historicalResistances = new UniqueSortedList();
			_historicalSupports = new UniqueSortedList();
			// Walking from the last swing back to the first means later entries claim their area
			// before earlier ones do. A pending high at or below the close falls into neither
			// branch and is dropped.
			for (int i = _hndl.swingsHigh.Count - 1; i >= 0; i--)
			{
				SwingHandler.SwingPoint swing = _hndl.swingsHigh[i];
				if (swing.IsPending && swing.Value > close)
					AddLevel(_resistances, swing.Value, area);
				else if (!swing.IsPending)
					AddLevel(_historicalResistances, swing.Value, area);
			}
			for (int i = _hndl.swingsLow.Count - 1; i >= 0; i--)
			{
				SwingHandler.SwingPoint swing = _hndl.swingsLow[i];
				// A pending low at or above the close is dropped. Every non-pending low goes to
				// the historical list, whichever side of the close it lies on.
				if (swing.IsPending && swing.Value < close)
					AddLevel(_supports, swing.Value, area);
				else if (!swing.IsPending)
					AddLevel(_historicalSupports, swing.Value, area);
			}
			SupportResistanceArea.Set(area);
		}
		private static void AddLevel(UniqueSortedList levels, double value, double area)
		{
			foreach (double level in levels.Values)
			{
				// The test is inclusive. With area 2.0 and a level at 100, a value of 101.5
				// (difference 1.5) is skipped and 102.5 is added. With an area of 0, only exact
				// matches are skipped.
				if (Math.Abs(level - value) <= area)
					return;
			}
			levels.Add(value);
		}
		/// <summary>
		/// Each of the Levels closest resistances and supports, and historical levels, as a band of
		/// the area's height across the chart, in its colour at the set opacity.
		/// </summary>
		public override void OnPaint(Graphics graphics, Rectangle bounds, double min, double max)
		{
			if (_resistances == null || SupportResistanceArea.Count == 0)
				return;
			// Index 0 of the output holds the area set by the latest OnCalculate, so all bands
			// share that one height.
			double area = SupportResistanceArea[0];
			PaintLevels(graphics, bounds, _resistances, false, area, ColorHigherHigh);
			PaintLevels(graphics, bounds, _supports, true, area, ColorHigherLow);
			PaintLevels(graphics, bounds, _historicalResistances, true, area, ColorLowerHigh);
			PaintLevels(graphics, bounds, _historicalSupports, false, area, ColorLowerLow);
		}
		private void PaintLevels(Graphics graphics, Rectangle bounds, UniqueSortedList levels, bool fromTop, double area, Color color)
		{
			// Opacity is clamped to a valid alpha, so 300 becomes 255 and -5 becomes 0.
			using (SolidBrush brush = new SolidBrush(Color.FromArgb(Math.Max(0, Math.Min(255, Opacity)), color)))
			{
				// At most Levels bands are drawn per list. A Levels value of zero or less draws
				// none.
				int count = Math.Min(Levels, levels.Count);
				for (int i = 0; i < count; i++)
				{
					// When fromTop is true, the list is read from its last index downward.
					// Otherwise it is read from index 0 upward.
					double level = levels.Values[fromTop ? levels.Count - 1 - i : i];
					// The band is centred on the level. A level of 100 with area 2 spans 99 to
					// 101.
					int top = Chart.GetYByValue(this, level + area / 2);
					int bottom = Chart.GetYByValue(this, level - area / 2);
					// Min and Abs keep the rectangle valid whichever way the chart's y axis runs.
					// The one-pixel minimum keeps a zero-height area visible as a line.
					graphics.FillRectangle(brush, bounds.Left, Math.Min(top, bottom), bounds.Width, Math.Max(1, Math.Abs(bottom - top)));
				}
			}
		}
		public double GetSupport(int idx)
		{
			// An index at or past the end returns 0.0. The Levels limit that NumOfSupports applies
			// is not checked here.
			if (_supports.Count > idx)
				return _supports.Values[idx];
			return 0.0;
		}
		public int NumOfSupports()
		{
			return Math.Min(Levels, _supports.Count);
		}
		public double GetResistance(int idx)
		{
			if (_resistances.Count > idx)
				return _resistances.Values[idx];
			return 0.0;
		}
		public int NumOfResistances()
		{
			return Math.Min(Levels, _resistances.Count);
		}
		public UniqueSortedList GetHigherHighs()
		{
			// Callers receive the result of Clone rather than the field itself.
			return (UniqueSortedList)_resistances.Clone();
		}
		public UniqueSortedList GetLowerHighs()
		{
			return (UniqueSortedList)_historicalResistances.Clone();
		}
		public UniqueSortedList GetHigherLows()
		{
			return (UniqueSortedList)_supports.Clone();
		}
		public UniqueSortedList GetLowerLows()
		{
			return (UniqueSortedList)_historicalSupports.Clone();
		}
		[Browsable(false)]
		[XmlIgnore]
		public DataSeries SupportResistanceArea
		{
			get
			{
				// This is the only output, the one added in OnInit.
				return Outputs[0];
			}
		}
		[Browsable(false)]
		[ConditionalValue]
		[XmlIgnore]
		public double ClosestResistance => (_resistances.Count == 0) ? 0.0 : ((double)_resistances.Values[0]);
		[Browsable(false)]
		[XmlIgnore]
		[ConditionalValue]
		public double ClosestSupport => (_supports.Count == 0) ? 0.0 : ((double)_supports.Values[_supports.Count - 1]);
		/// <summary>
		/// The same value is passed to SwingHandler as the bar count on both sides of a swing.
		/// </summary>
		[InputParameter]
		public int SensibilityFactor
		{
			get
			{
				return _sensibility;
			}
			set
			{
				_sensibility = value;
			}
		}
		[InputParameter]
		public double ATRRangeFactor
		{
			get
			{
				return _atrRangeFactor;
			}
			set
			{
				_atrRangeFactor = value;
			}
		}
		/// <summary>
		/// The value is stored in _fill.
		/// </summary>
		[InputParameter]
		public int Levels
		{
			get
			{
				return _fill;
			}
			set
			{
				_fill = value;
			}
		}
		/// <summary>
		/// Each Color property is excluded from XML. Its paired string property below writes and
		/// reads it in HTML colour form through ColorTranslator.
		/// </summary>
		[InputParameter]
		[XmlIgnore]
		public Color ColorHigherHigh
		{
			get
			{
				return _aufwaertsHoch;
			}
			set
			{
				_aufwaertsHoch = value;
			}
		}
		[Browsable(false)]
		[XmlAttribute("ColorHigherHigh")]
		public string ColorHigherHighString
		{
			get
			{
				return ColorTranslator.ToHtml(ColorHigherHigh);
			}
			set
			{
				ColorHigherHigh = ColorTranslator.FromHtml(value);
			}
		}
		[XmlIgnore]
		[InputParameter]
		public Color ColorHigherLow
		{
			get
			{
				return _aufwaertsTief;
			}
			set
			{
				_aufwaertsTief = value;
			}
		}
		[XmlAttribute("ColorHigherLow")]
		[Browsable(false)]
		public string ColorHigherLowString
		{
			get
			{
				return ColorTranslator.ToHtml(ColorHigherLow);
			}
			set
			{
				ColorHigherLow = ColorTranslator.FromHtml(value);
			}
		}
		[InputParameter]
		[XmlIgnore]
		public Color ColorLowerHigh
		{
			get
			{
				return _abwaertsHoch;
			}
			set
			{
				_abwaertsHoch = value;
			}
		}
		[XmlAttribute("ColorLowerHigh")]
		[Browsable(false)]
		public string ColorLowerHighString
		{
			get
			{
				return ColorTranslator.ToHtml(ColorLowerHigh);
			}
			set
			{
				ColorLowerHigh = ColorTranslator.FromHtml(value);
			}
		}
		[XmlIgnore]
		[InputParameter]
		public Color ColorLowerLow
		{
			get
			{
				return _abwaertsTief;
			}
			set
			{
				_abwaertsTief = value;
			}
		}
		[Browsable(false)]
		[XmlAttribute("ColorLowerLow")]
		public string ColorLowerLowString
		{
			get
			{
				return ColorTranslator.ToHtml(ColorLowerLow);
			}
			set
			{
				ColorLowerLow = ColorTranslator.FromHtml(value);
			}
		}
		[InputParameter]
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
		public SupportResistanceAreas()
		{
		}
	}
}
