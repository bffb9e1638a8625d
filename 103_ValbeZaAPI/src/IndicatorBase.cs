/*
 * Lets a chart indicator keep its output series and level lines, expose its first output as the
 * series other code reads, and place drawings on the chart it is attached to. Add appends each
 * output descriptor together with a new DataSeries, so descriptors and series share their index.
 * Level lines are recorded and drawn as horizontal lines through the Chart wrapper that SetChart
 * builds. Because SetChart redraws the recorded lines, a line added before a chart exists still
 * appears once one is set. The drawing methods hand their arguments to that wrapper and yield null
 * when no chart is set; the shorter overloads fill in showOnTop as false.
 */
using ValbeZa.API.Properties;
using ValbeZa.Helper;
using ValbeZa.Helper.Reflection;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using ValbeZa.Plugins.TimeFrames;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml.Serialization;

namespace ValbeZa.API
{
	/// <summary>
	/// Reading the indicator as a series of doubles (Count, the indexer, GetByIndex, enumeration,
	/// Sensor) goes through its first output, so a subclass must add at least one output before
	/// those give real values. The type converter and editor attributes let a property grid show
	/// and edit whole indicators.
	/// </summary>
	[TypeConverter(typeof(IndicatorBaseTypeConverter))]
	[Editor(typeof(IndicatorBaseTypeEditor), typeof(UITypeEditor))]
	public abstract class IndicatorBase : IndicatorStrategyBase, ValbeZa.Plugins.IDataSeries, ISeries<double>, IEnumerable<double>, IEnumerable, IIndicator, IIndicatorStrategy, IApiDataCombine, IDataCombine, IApiBase, ICloneable, IDisposable
	{
		public const string NewPanelName = "New Panel";

		public const string SamePanelName = "Chart Panel";

		private MaximumBarsLookBack maximumBarsLookBack;

		private ValbeZa.Plugins.FixedInputParameters fixedInputParameters;

		/// <summary>
		/// The outputs added in OnInit, each with the series that holds its values.
		/// </summary>
		private readonly List<OutputDescriptor> outputDescriptors = new List<OutputDescriptor>();

		/// <summary>
		/// Holds one DataSeries per entry of outputDescriptors, at the same index. Add appends to
		/// both lists together, so the pairing holds only while nothing else adds to or removes
		/// from either list.
		/// </summary>
		private readonly List<DataSeries> outputs = new List<DataSeries>();

		/// <summary>
		/// The level lines added in OnInit (Add(LevelLine), AddLine).
		/// </summary>
		private readonly List<LevelLine> lines = new List<LevelLine>();

		[XmlIgnore]
		[Browsable(false)]
		public MaximumBarsLookBack MaximumBarsLookBack
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return maximumBarsLookBack;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected IndicatorBase()
		{
		}

		/// <summary>
		/// Adds an output and the series that holds its values (Outputs, in the same order).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Add(OutputDescriptor outputDescriptor)
		{
			// Nothing checks for a null or repeated descriptor, so calling Add twice with one
			// descriptor gives two outputs and two series. The first output ever added becomes
			// OutSeries, which backs Count, the indexer and enumeration, so the order of calls
			// decides which series the indicator itself reads as.
			outputDescriptors.Add(outputDescriptor);
			outputs.Add(new DataSeries(this));
			PlotAdded(outputDescriptor);
			// Returns true on every call, so the result cannot be used to detect a duplicate.
			return true;
		}

		/// <summary>
		/// A call that passes only the descriptor binds to this overload and not to the one with
		/// the optional flag, because C# prefers the candidate that needs no default filled in.
		/// Both overloads end in Add, so their results are the same.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool AddOutput(OutputDescriptor outputDescriptor)
		{
			return Add(outputDescriptor);
		}

		/// <summary>
		/// This overload is reached only when the flag is written out at the call site. The result
		/// is whatever Add returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool AddOutput(OutputDescriptor outputDescriptor, bool invertColorIfNeed = false)
		{
			return Add(outputDescriptor);
		}

		/// <summary>
		/// Adds a level line (Lines, in the same order), drawn across the indicator's panel of its chart.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Add(LevelLine line)
		{
			// The line is recorded before it is drawn. With no chart set, DrawLine skips the
			// drawing, and SetChart later draws every recorded line, so lines added early are not
			// lost.
			lines.Add(line);
			DrawLine(line);
			return true;
		}

		/// <summary>
		/// With the flag left out, Add(line) binds to the one-parameter overload, so this one is
		/// reached only when the flag is passed explicitly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Add(LevelLine line, bool invertColorIfNeed = false)
		{
			return Add(line);
		}

		/// <summary>
		/// AddLine is another way in to the same Add, so a line added through it also lands in
		/// Lines and is drawn the same way.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool AddLine(LevelLine line)
		{
			return Add(line);
		}

		/// <summary>
		/// The optional flag here works the same as on the matching Add overload: a call that
		/// leaves it out binds to AddLine(line).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool AddLine(LevelLine line, bool invertColorIfNeed = false)
		{
			return Add(line);
		}

		/// <summary>
		/// A level line stands on the chart as a horizontal line of its pen under its name.
		/// </summary>
		private void DrawLine(LevelLine line)
		{
			// The chart tag is "Line " followed by the line's name, so a line named "Upper" is
			// drawn under the tag "Line Upper", and two lines with one name share a tag. The width
			// goes through Math.Round, which rounds halves to even, and is then held at 1 or more.
			// For example, 0.4 gives 1, 2.5 gives 2 and 3.5 gives 4. The line is never auto-scaled
			// or put on top, and nothing is drawn when no chart is set.
			Chart?.AddHorizontalLine("Line " + line.Name, false, line.Value, line.Color, line.DashStyle, Math.Max(1, (int)Math.Round(line.Width)), false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected Color InvertColor(Color colourToInvert)
		{
			return GlobalHelper.InvertColor(colourToInvert);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected Color ContrastColorToBackground(Color baseColorForOutput)
		{
			return Color.Empty;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void PlotAdded(OutputDescriptor item)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetInvocationStr()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetInvocationStr(IndicatorBase indicator)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void SetUpUnderlyingIndicator(IndicatorBase indicator)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Obsolete]
		public virtual void GetMinMaxValues(Chart chartControl, ref double min, ref double max)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Obsolete]
		protected bool IsElementVisibleByIndex(int index)
		{
			// Returns false before any output is added; otherwise the first output alone decides
			// whether the element is visible.
			return OutSeries != null && OutSeries.IsElementVisibleByIndex(index);
		}

		/// <summary>
		/// This override only adds the grid editor, converter and serialization attributes. The
		/// value itself is read from and stored in the base class.
		/// </summary>
		[Editor(typeof(InstrumentTypeGuiEditor), typeof(UITypeEditor))]
		[Browsable(true)]
		[CategoryInput]
		[TypeConverter(typeof(InstrumentConverter))]
		[XmlIgnore]
		public override IInstrument Instrument
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.Instrument;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.Instrument = value;
			}
		}

		[Browsable(false)]
		[XmlElement("Instrument")]
		[Clonable(AllowAutoClone = false)]
		public InstrumentState XmlInstrument
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// As with Instrument, this override only adds grid attributes, and the time frame itself
		/// is kept by the base class. Its value also sets the second anchor of the one-point Gann
		/// fan.
		/// </summary>
		[CategoryInput]
		[Browsable(true)]
		[TypeConverter(typeof(TimeFrameConverter))]
		public override ITimeFrame TimeFrame
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.TimeFrame;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.TimeFrame = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool AllowUseInAnalyser
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Persisted as an XML attribute even though it is hidden from the grid. The number of bars
		/// the chart the indicator stands on shows (SetChart); 0 off a chart.
		/// </summary>
		[XmlAttribute]
		[Browsable(false)]
		public int ChartVisibleValuesCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Read from the chart wrapper on every get, so the value follows the chart's
				// current view instead of being stored. The chart's value is cast to int.
				return chart != null ? (int)chart.BarsVisible : 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public int ChartFirstPaintedBar
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns 0 both when no chart is set and when the chart's first painted bar is 0.
				// Check Chart for null to tell the two apart.
				return chart != null ? chart.FirstBarPainted : 0;
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public int ChartLastPaintedBar
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The same rule holds here: 0 stands both for the absence of a chart and for a
				// last painted bar of 0.
				return chart != null ? chart.LastBarPainted : 0;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public IList<DataSeries> Outputs
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns the live list, not a copy. Anything added or removed through it bypasses
				// Add and breaks the index pairing with outputDescriptors.
				return outputs;
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		IList<ValbeZa.Plugins.IDataSeries> IIndicator.Outputs
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Cast and ToList build a new list on every read. Changes made to that list never
				// reach the indicator, and each read copies every reference once.
				return outputs.Cast<ValbeZa.Plugins.IDataSeries>().ToList();
			}
		}

		/// <summary>
		/// Whether the indicator may be stacked onto the panel of another indicator.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public bool IsStackable { get; set; } = true;

		/// <summary>
		/// Whether the indicator is offered on daily charts.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public bool IsSuitableForDailyChart { get; set; }

		[Browsable(false)]
		public bool IsOverlay
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isOverlay;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				isOverlay = value;
			}
		}

		/// <summary>
		/// Starts true, so a new indicator counts as an overlay until a subclass or caller sets
		/// IsOverlay to false.
		/// </summary>
		private bool isOverlay = true;

		[XmlAttribute]
		[Browsable(true)]
		[CategoryGeneral]
		[DisplayNameLocalized("Str_API_IsShowInDataBox_DisplayName", typeof(Resources))]
		[DescriptionLocalized("Str_API_IsShowInDataBox_Description", typeof(Resources))]
		public virtual bool IsShowInDataBox
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[XmlAttribute]
		[Browsable(true)]
		[CategoryGeneral]
		[DisplayNameLocalized("Str_API_IsShowPriceMarkers_DisplayName", typeof(Resources))]
		[DescriptionLocalized("Str_API_IsShowPriceMarkers_Description", typeof(Resources))]
		public bool IsShowPriceMarkers
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[Browsable(false)]
		[XmlAttribute]
		[DescriptionLocalized("Str_API_VerticalGridLines_Description", typeof(Resources))]
		[DisplayNameLocalized("Str_API_VerticalGridLines_DisplayName", typeof(Resources))]
		[CategoryGeneral]
		public bool? IsShowChartVerticalGrid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Carries XmlAttribute, so its value is written into the serialized settings and read back
		/// from them, while the grid does not show it.
		/// </summary>
		[Browsable(false)]
		[XmlAttribute]
		public bool IsAddDrawingsToPricePanel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isAddDrawingsToPricePanel;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				isAddDrawingsToPricePanel = value;
			}
		}

		/// <summary>
		/// The indicator's drawings stand on the price panel unless it is told otherwise.
		/// </summary>
		private bool isAddDrawingsToPricePanel = true;

		[Browsable(true)]
		[DescriptionLocalized("Str_API_Displacement_Description", typeof(Resources))]
		[DisplayNameLocalized("Str_API_Displacement_DisplayName", typeof(Resources))]
		[CategoryGeneral]
		[XmlAttribute]
		public int Displacement
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[XmlIgnore]
		[Obsolete("This property is not supported")]
		[Browsable(false)]
		public bool PlotsConfigurable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		[Obsolete("This property is not supported")]
		public bool LinesConfigurable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[DisplayNameLocalized("Str_API_Panel_DisplayName", typeof(Resources))]
		[DescriptionLocalized("Str_API_Panel_Description", typeof(Resources))]
		[RefreshProperties(RefreshProperties.All)]
		[TypeConverter(typeof(PanelTypeConverter))]
		[CategoryVisual]
		public virtual string Panel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[Browsable(false)]
		public bool IsPanelCustom
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		internal bool IsMainPanelIndicator
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		[XmlIgnore]
		[TypeConverter(typeof(ComplexClassConverter))]
		[Editor(typeof(UITypeEditor), typeof(UITypeEditor))]
		[DisplayNameLocalized("Str_API_Plots_DisplayName", typeof(Resources))]
		[DescriptionLocalized("Str_API_Plots_Description", typeof(Resources))]
		[CategoryVisual]
		public PlotCollection OutputDescriptors
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A new PlotCollection is built over outputDescriptors on every read. Two reads
				// therefore never return the same object, and callers should not keep one
				// expecting it to stay that object.
				return new PlotCollection(outputDescriptors);
			}
		}

		[XmlArrayItem(ElementName = "Plot", Type = typeof(OutputDescriptor))]
		[Browsable(false)]
		[XmlArray]
		public IndicatorPlots XmlPlots
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[TypeConverter(typeof(ComplexClassConverter))]
		[DescriptionLocalized("Str_API_Lines_Description", typeof(Resources))]
		[XmlIgnore]
		[Editor(typeof(UITypeEditor), typeof(UITypeEditor))]
		[CategoryVisual]
		[DisplayNameLocalized("Str_API_Lines_DisplayName", typeof(Resources))]
		public LevelLinesCollection Lines
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// As with OutputDescriptors, every read wraps the lines list in a new
				// LevelLinesCollection.
				return new LevelLinesCollection(lines);
			}
		}

		[Browsable(false)]
		[XmlElement("Lines")]
		public IndicatorLines XmlLines
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public DataSeries OutSeries
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Null before the first Add. The members that read through OutSeries fall back to
				// 0, 0.0, false or an empty sequence in that case; only the indexer's setter has
				// no fallback.
				return outputs.Count > 0 ? outputs[0] : null;
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		ValbeZa.Plugins.IDataSeries IIndicator.Value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The interface's Value is the same first output, and it is null before any Add.
				return OutSeries;
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public bool IsChartOnlyIndicator
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public override Chart Chart
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Null until SetChart runs. The drawing and removal methods test it and return
				// null or false, or do nothing, while it is null.
				return chart;
			}
		}

		/// <summary>
		/// The chart the indicator stands on (SetChart), through which its drawings go.
		/// </summary>
		private Chart chart;

		[Browsable(false)]
		[XmlAttribute]
		public ValbeZa.Plugins.FixedInputParameters FixedInputParameters
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return fixedInputParameters;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public int ZOrder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[Browsable(false)]
		[DisplayName("Set custom Candle distance")]
		[CategoryVisual]
		[Description("If true Candle distance for current chart will be overriden")]
		public bool OverrideCandleWidth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[Description("Percent of maximum allowed candle distance")]
		[DisplayName("Candle distance")]
		[Browsable(false)]
		[XmlIgnore]
		[CategoryVisual]
		public int CustomCandleWidthPercent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public IATSimpleCollection<IATColors> PlotColors
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Built on the first read and reused afterwards, so every later caller gets the
				// same PlotColors instance for this indicator.
				return _plotColors ?? (_plotColors = new PlotColors(this));
			}
		}

		private PlotColors _plotColors;

		[Editor(typeof(ValuesDisplayStyleUiEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(ValuesDisplayStyleConverter))]
		[DisplayName("Outputs Display Style")]
		[Clonable(AllowAutoClone = false)]
		[Description("Outputs Display Style for non-overlay indicators (usable for e.g. VOL, etc.)")]
		[CategoryVisual]
		public IPriceDisplayStyle OutputsDisplayStyle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// The base reports ConditionsFilter.None; a subclass overrides this to declare its own
		/// filter.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public virtual ConditionsFilter ConditionFilter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ConditionsFilter.None;
			}
		}

		/// <summary>
		/// The three range properties report 0.0 in the base, and a subclass overrides the ones it
		/// uses.
		/// </summary>
		[Browsable(false)]
		public virtual double UpperRange
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0.0;
			}
		}

		[Browsable(false)]
		public virtual double MiddleRange
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0.0;
			}
		}

		[Browsable(false)]
		public virtual double LowerRange
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0.0;
			}
		}

		[Browsable(false)]
		public virtual ValbeZa.Plugins.IDataSeries Sensor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The indicator itself is the sensor series, so reading the sensor goes through
				// the indexer and so through OutSeries.
				return this;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected double GetLineValue(string name)
		{
			// The name match is exact and case-sensitive, because string equality in C# is
			// ordinal. With two lines of one name, the first one added wins.
			LevelLine line = lines.FirstOrDefault(l => l.Name == name);
			// A missing name yields 0.0, which looks the same as a line whose value is 0. Check
			// Lines first if the difference matters.
			return line != null ? line.Value : 0.0;
		}

		[XmlIgnore]
		[Browsable(false)]
		public int Count
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns 0 before any output exists; after that it is the first output's count,
				// whatever the other outputs hold.
				return OutSeries != null ? OutSeries.Count : 0;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public double this[int barsAgo]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The barsAgo offset is passed to OutSeries unchanged, so the series decides what
				// an offset out of range does. With no outputs the result is 0.0.
				return OutSeries != null ? OutSeries[barsAgo] : 0.0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected set
			{
				// Needs at least one output. OutSeries is null before the first Add, and this call
				// would then throw a NullReferenceException. The setter is protected, so only
				// subclasses write values into the indicator's own series.
				OutSeries.Set(barsAgo, value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetByIndex(int index)
		{
			// Counterpart of the indexer that takes an absolute index instead of an offset from
			// the current bar, with the same 0.0 fallback when no output exists.
			return OutSeries != null ? OutSeries.GetByIndex(index) : 0.0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerator<double> GetEnumerator()
		{
			// With no outputs, an empty enumerator is returned, so a foreach over the indicator
			// runs zero times instead of failing.
			return OutSeries != null ? OutSeries.GetEnumerator() : Enumerable.Empty<double>().GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		IEnumerator IEnumerable.GetEnumerator()
		{
			// The non-generic path goes through the generic one, so both enumerate the same
			// values.
			return GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string FormatPrice(double price, double max, double min, FormatPriceType type)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual string FormatPriceCore(double price, double max, double min, FormatPriceType type)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual string FormatPrice4Scale(double price, double max, double min)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual string FormatPrice4Marker(double price, double max, double min)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Obsolete("Use FormatPrice4Marker. FormatPriceMarker exists for backward compatibility.")]
		public virtual string FormatPriceMarker(double price)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void CalculatePreferedScaleTickSizeAndDigits(double max, double min, out double tickSize, out int digits)
		{
			// In the base, the scale takes its tick size and digits from the instrument. An
			// override can work them out from the max and min of the visible range instead.
			TakeTickSizeAndDigitsFromInstrument(out tickSize, out digits);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void TakeTickSizeAndDigitsFromInstrument(out double tickSize, out int digits)
		{
			// 0.1 is the fallback tick size when no instrument is set. Digits are then derived
			// from whichever tick size was chosen, so the two outputs always agree with each
			// other.
			tickSize = (Instrument != null) ? Instrument.TickSize : 0.1;
			digits = MathUtils.GetScaleFromTickSize(tickSize);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetChart(IChart originChart, int panel)
		{
			// Each call builds a new Chart wrapper for the given host chart and panel, gives it
			// this indicator, and replaces any earlier wrapper. From then on every drawing method
			// goes through the new wrapper.
			chart = new Chart(originChart, panel, this);
			// Lines added before any chart existed were only recorded, and drawing them all here
			// puts them on the new chart. Calling SetChart again draws every line again under the
			// same tags.
			foreach (LevelLine line in lines)
				DrawLine(line);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override void SetUp()
		{
			// Sealed, so a subclass cannot change how set-up reaches the base class.
			base.SetUp();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object Clone()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void UpdateAllowRemovalOfDrawObjects()
		{
		}

		public sealed override ChartDrawings ChartDrawings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Null when no chart is set, like the drawing methods that follow.
				return Chart?.Drawings;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IAndrewsPitchfork AddChartAndrewsPitchfork(string tag, bool isAutoScale, DateTime x1, double anchor1Y, DateTime x2, double anchor2Y, DateTime x3, double anchor3Y, Color color, DashStyle dashStyle, int width, bool showOnTop)
		{
			// This method and the other full-signature drawing methods below pass their arguments
			// to the Chart wrapper unchanged and return what it returns. With no chart, the
			// null-conditional call skips the work and yields null. They are sealed, so an
			// indicator cannot reroute its drawings.
			return Chart?.AddAndrewsPitchfork(tag, isAutoScale, x1, anchor1Y, x2, anchor2Y, x3, anchor3Y, color, dashStyle, width, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IArc AddChartArc(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, bool showOnTop)
		{
			return Chart?.AddArc(tag, isAutoScale, startX, startY, endX, endY, color, dashStyle, width, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IArrowDown AddChartArrowDown(string tag, bool isAutoScale, DateTime x, double y, Color color, double? size, bool showOnTop)
		{
			return Chart?.AddArrowDown(tag, isAutoScale, x, y, color, size, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IArrowUp AddChartArrowUp(string tag, bool isAutoScale, DateTime x, double y, Color color, double? size, bool showOnTop)
		{
			return Chart?.AddArrowUp(tag, isAutoScale, x, y, color, size, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IArrowLine AddChartArrowLine(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, bool showOnTop)
		{
			return Chart?.AddArrowLine(tag, isAutoScale, startX, startY, endX, endY, color, dashStyle, width, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IDiamond AddChartDiamond(string tag, bool isAutoScale, DateTime x, double y, Color color, bool showOnTop)
		{
			return Chart?.AddDiamond(tag, isAutoScale, x, y, color, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IDot AddChartDot(string tag, bool isAutoScale, DateTime x, double y, Color color, bool showOnTop)
		{
			return Chart?.AddDot(tag, isAutoScale, x, y, color, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IEllipse AddChartEllipse(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor, bool showOnTop)
		{
			return Chart?.AddEllipse(tag, isAutoScale, startX, startY, endX, endY, color, areaColor, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IFibonacciCircle AddChartFibonacciCircle(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endTime, double endY, bool showOnTop)
		{
			return Chart?.AddFibonacciCircle(tag, isAutoScale, startX, startY, endTime, endY, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IFibonacciRetracements AddChartFibonacciRetracements(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, bool showOnTop)
		{
			return Chart?.AddFibonacciRetracements(tag, isAutoScale, startX, startY, endX, endY, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IFibonacciProjections AddChartFibonacciProjections(string tag, bool isAutoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y, DateTime anchor3Time, double anchor3Y, bool showOnTop)
		{
			return Chart?.AddFibonacciProjections(tag, isAutoScale, anchor1Time, anchor1Y, anchor2Time, anchor2Y, anchor3Time, anchor3Y, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IFibonacciTimeExtensions AddChartFibonacciTimeExtensions(string tag, DateTime startX, double startY, DateTime endX, double endY, bool showOnTop)
		{
			return Chart?.AddFibonacciTimeExtensions(tag, startX, startY, endX, endY, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IGannFan AddChartGannFan(string tag, bool isAutoScale, DateTime x, double y, bool showOnTop)
		{
			// The fan's 1x1 line rises one tick a bar from the point.
			double tickSize;
			int digits;
			TakeTickSizeAndDigitsFromInstrument(out tickSize, out digits);
			// The second anchor lies one time frame later and one tick higher, with fallbacks of
			// one second when TimeFrame is null and a tick of 0.1 when Instrument is null. For
			// example, with a 60-second time frame and a 0.25 tick, (x, 100.0) gives a second
			// anchor of (x + 60 s, 100.25).
			return AddChartGannFan(tag, isAutoScale, x, y, x.AddSeconds(TimeFrame != null ? TimeFrame.GetSeconds() : 1), y + tickSize, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IGannFan AddChartGannFan(string tag, bool isAutoScale, DateTime x1, double y1, DateTime x2, double y2, bool showOnTop)
		{
			return Chart?.AddGannFan(tag, isAutoScale, x1, y1, x2, y2, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IHorizontalLine AddChartHorizontalLine(string tag, bool isAutoScale, double y, Color color, DashStyle dashStyle, int width, bool showOnTop)
		{
			return Chart?.AddHorizontalLine(tag, isAutoScale, y, color, dashStyle, width, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.ITrendLine AddChartLine(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, bool showOnTop)
		{
			return Chart?.AddTrendLine(tag, isAutoScale, startX, startY, endX, endY, color, dashStyle, width, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.ITrendLine AddChartLine(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, Func<Chart, bool> shouldDrawOnChart, bool showOnTop)
		{
			// A null predicate means the line is always drawn when a chart is set. Otherwise the
			// predicate is called only when a chart exists, and the line is drawn only if it
			// returns true. In every other case the result is null and nothing is added.
			return shouldDrawOnChart == null || Chart != null && shouldDrawOnChart(Chart)
			    ? AddChartLine(tag, isAutoScale, startX, startY, endX, endY, color, dashStyle, width, showOnTop) : null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.ITrendLine AddChartExtendedLine(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, bool showOnTop)
		{
			return Chart?.AddExtendedLine(tag, isAutoScale, startX, startY, endX, endY, color, dashStyle, width, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IRay AddChartRay(string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y, Color color, DashStyle dashStyle, int width, bool showOnTop)
		{
			return Chart?.AddRay(tag, autoScale, anchor1X, anchor1Y, anchor2X, anchor2Y, color, dashStyle, width, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IRectangle AddChartRectangle(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor, bool showOnTop)
		{
			return Chart?.AddRectangle(tag, autoScale, startX, startY, endX, endY, color, areaColor, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IRegion AddChartRegion(string tag, int startBarsAgo, int endBarsAgo, ValbeZa.Plugins.IDataSeries series, double y, Color outlineColor, Color areaColor, bool showOnTop)
		{
			// Both bars-ago offsets become absolute indexes by subtracting them from
			// ProcessingBarIndex, and the current Time goes along with them. For example, with
			// ProcessingBarIndex 100, startBarsAgo 5 and endBarsAgo 0, the region runs from bar 95
			// to bar 100.
			return Chart?.AddRegion(tag, ProcessingBarIndex - startBarsAgo, ProcessingBarIndex - endBarsAgo, Time, series, y, outlineColor, areaColor, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IRegion AddChartRegion(string tag, int startBarsAgo, int endBarsAgo, ValbeZa.Plugins.IDataSeries series1, ValbeZa.Plugins.IDataSeries series2, Color outlineColor, Color areaColor, bool showOnTop)
		{
			// This works the same way as the single-series region: start and end become
			// ProcessingBarIndex minus each offset, and the area lies between the two series.
			return Chart?.AddRegion(tag, ProcessingBarIndex - startBarsAgo, ProcessingBarIndex - endBarsAgo, Time, series1, series2, outlineColor, areaColor, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.ISquare AddChartSquare(string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
		{
			return Chart?.AddSquare(tag, autoScale, x, y, color, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IText AddChartText(string tag, bool autoScale, string text, DateTime x, double y, int pixelOffset, Color textColor, Font font, StringAlignment alignment, HorizontalAlignment hAlign, VerticalAlignment vAlign, Color outlineColor, Color areaColor, bool showOnTop)
		{
			return Chart?.AddText(tag, autoScale, text, x, y, pixelOffset, textColor, font, alignment, hAlign, vAlign, outlineColor, areaColor, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.ITextFixed AddChartTextFixed(string tag, string text, TextPosition textPosition, Color textColor, Font font, Color outlineColor, Color areaColor, bool showOnTop)
		{
			return Chart?.AddTextFixed(tag, text, textPosition, textColor, font, outlineColor, areaColor, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.ITriangle AddChartTriangle(string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y, DateTime anchor3X, double anchor3Y, Color color, Color areaColor, bool showOnTop)
		{
			return Chart?.AddTriangle(tag, autoScale, anchor1X, anchor1Y, anchor2X, anchor2Y, anchor3X, anchor3Y, color, areaColor, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.ITriangleUp AddChartTriangleUp(string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
		{
			return Chart?.AddTriangleUp(tag, autoScale, x, y, color, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.ITriangleDown AddChartTriangleDown(string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
		{
			return Chart?.AddTriangleDown(tag, autoScale, x, y, color, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IVerticalLine AddChartVerticalLine(string tag, DateTime x, Color color, DashStyle dashStyle, int width, bool showOnTop)
		{
			return Chart?.AddVerticalLine(tag, x, color, dashStyle, width, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.ITimeAlertDrawing AddDrawingTimeAlert(string tag, DateTime x, Color color, DashStyle dashStyle, int width, string label = null, Image image = null, bool showOnTop = false)
		{
			// A caller that leaves out the label and image passes null for both, and showOnTop
			// defaults to false.
			return Chart?.AddDrawingTimeAlert(tag, x, color, dashStyle, width, label, image, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.ITrendChannel AddChartTrendChannel(string tag, bool autoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y, bool showOnTop)
		{
			return Chart?.AddTrendChannel(tag, autoScale, anchor1Time, anchor1Y, anchor2Time, anchor2Y, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IAndrewsPitchfork AddChartAndrewsPitchfork(string tag, bool isAutoScale, DateTime x1, double anchor1Y, DateTime x2, double anchor2Y, DateTime x3, double anchor3Y, Color color, DashStyle dashStyle, int width)
		{
			// The shorter overloads from here on set showOnTop to false and call the full
			// overloads above, so the handling of a missing chart, the bar conversion for regions
			// and the predicate check all happen there.
			return AddChartAndrewsPitchfork(tag, isAutoScale, x1, anchor1Y, x2, anchor2Y, x3, anchor3Y, color, dashStyle, width, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IArc AddChartArc(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width)
		{
			return AddChartArc(tag, isAutoScale, startX, startY, endX, endY, color, dashStyle, width, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IArrowDown AddChartArrowDown(string tag, bool isAutoScale, DateTime x, double y, Color color, double? size)
		{
			return AddChartArrowDown(tag, isAutoScale, x, y, color, size, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IArrowUp AddChartArrowUp(string tag, bool isAutoScale, DateTime x, double y, Color color, double? size)
		{
			return AddChartArrowUp(tag, isAutoScale, x, y, color, size, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IArrowLine AddChartArrowLine(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width)
		{
			return AddChartArrowLine(tag, isAutoScale, startX, startY, endX, endY, color, dashStyle, width, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IDiamond AddChartDiamond(string tag, bool isAutoScale, DateTime x, double y, Color color)
		{
			return AddChartDiamond(tag, isAutoScale, x, y, color, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IDot AddChartDot(string tag, bool isAutoScale, DateTime x, double y, Color color)
		{
			return AddChartDot(tag, isAutoScale, x, y, color, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IEllipse AddChartEllipse(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor)
		{
			return AddChartEllipse(tag, isAutoScale, startX, startY, endX, endY, color, areaColor, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IFibonacciCircle AddChartFibonacciCircle(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endTime, double endY)
		{
			return AddChartFibonacciCircle(tag, isAutoScale, startX, startY, endTime, endY, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IFibonacciRetracements AddChartFibonacciRetracements(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY)
		{
			return AddChartFibonacciRetracements(tag, isAutoScale, startX, startY, endX, endY, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IFibonacciProjections AddChartFibonacciProjections(string tag, bool isAutoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y, DateTime anchor3Time, double anchor3Y)
		{
			return AddChartFibonacciProjections(tag, isAutoScale, anchor1Time, anchor1Y, anchor2Time, anchor2Y, anchor3Time, anchor3Y, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IFibonacciTimeExtensions AddChartFibonacciTimeExtensions(string tag, DateTime startX, double startY, DateTime endX, double endY)
		{
			return AddChartFibonacciTimeExtensions(tag, startX, startY, endX, endY, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IGannFan AddChartGannFan(string tag, bool isAutoScale, DateTime x, double y)
		{
			return AddChartGannFan(tag, isAutoScale, x, y, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IGannFan AddChartGannFan(string tag, bool isAutoScale, DateTime x1, double y1, DateTime x2, double y2)
		{
			return AddChartGannFan(tag, isAutoScale, x1, y1, x2, y2, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IHorizontalLine AddChartHorizontalLine(string tag, bool isAutoScale, double y, Color color, DashStyle dashStyle, int width)
		{
			return AddChartHorizontalLine(tag, isAutoScale, y, color, dashStyle, width, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.ITrendLine AddChartLine(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width)
		{
			return AddChartLine(tag, isAutoScale, startX, startY, endX, endY, color, dashStyle, width, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.ITrendLine AddChartLine(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, Func<Chart, bool> shouldDrawOnChart)
		{
			// The predicate still applies here, because this overload passes it on to the full
			// predicate overload.
			return AddChartLine(tag, isAutoScale, startX, startY, endX, endY, color, dashStyle, width, shouldDrawOnChart, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.ITrendLine AddChartExtendedLine(string tag, bool isAutoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width)
		{
			return AddChartExtendedLine(tag, isAutoScale, startX, startY, endX, endY, color, dashStyle, width, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IRay AddChartRay(string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y, Color color, DashStyle dashStyle, int width)
		{
			return AddChartRay(tag, autoScale, anchor1X, anchor1Y, anchor2X, anchor2Y, color, dashStyle, width, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IRectangle AddChartRectangle(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor)
		{
			return AddChartRectangle(tag, autoScale, startX, startY, endX, endY, color, areaColor, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IRectangle AddChartRectangle(string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, float[] dashPattern, Color areaColor)
		{
			// Unlike the other short overloads, this one goes to the Chart wrapper directly, with
			// a dash style and pattern and no showOnTop value. It still yields null when no chart
			// is set.
			return Chart?.AddRectangle(tag, autoScale, startX, startY, endX, endY, color, dashStyle, dashPattern, areaColor);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IRegion AddChartRegion(string tag, int startBarsAgo, int endBarsAgo, ValbeZa.Plugins.IDataSeries series, double y, Color outlineColor, Color areaColor)
		{
			// The bars-ago offsets are converted to absolute indexes in the full overload, so
			// callers pass offsets here as well.
			return AddChartRegion(tag, startBarsAgo, endBarsAgo, series, y, outlineColor, areaColor, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IRegion AddChartRegion(string tag, int startBarsAgo, int endBarsAgo, ValbeZa.Plugins.IDataSeries series1, ValbeZa.Plugins.IDataSeries series2, Color outlineColor, Color areaColor)
		{
			return AddChartRegion(tag, startBarsAgo, endBarsAgo, series1, series2, outlineColor, areaColor, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.ISquare AddChartSquare(string tag, bool autoScale, DateTime x, double y, Color color)
		{
			return AddChartSquare(tag, autoScale, x, y, color, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IText AddChartText(string tag, bool autoScale, string text, DateTime x, double y, int pixelOffset, Color textColor, Font font, StringAlignment alignment, HorizontalAlignment hAlign, VerticalAlignment vAlign, Color outlineColor, Color areaColor)
		{
			return AddChartText(tag, autoScale, text, x, y, pixelOffset, textColor, font, alignment, hAlign, vAlign, outlineColor, areaColor, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.ITextFixed AddChartTextFixed(string tag, string text, TextPosition textPosition, Color textColor, Font font, Color outlineColor, Color areaColor)
		{
			return AddChartTextFixed(tag, text, textPosition, textColor, font, outlineColor, areaColor, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.ITriangle AddChartTriangle(string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y, DateTime anchor3X, double anchor3Y, Color color, Color areaColor)
		{
			return AddChartTriangle(tag, autoScale, anchor1X, anchor1Y, anchor2X, anchor2Y, anchor3X, anchor3Y, color, areaColor, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.ITriangleUp AddChartTriangleUp(string tag, bool autoScale, DateTime x, double y, Color color)
		{
			return AddChartTriangleUp(tag, autoScale, x, y, color, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.ITriangleDown AddChartTriangleDown(string tag, bool autoScale, DateTime x, double y, Color color)
		{
			return AddChartTriangleDown(tag, autoScale, x, y, color, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.IVerticalLine AddChartVerticalLine(string tag, DateTime x, Color color, DashStyle dashStyle, int width)
		{
			return AddChartVerticalLine(tag, x, color, dashStyle, width, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override ValbeZa.Plugins.ITrendChannel AddChartTrendChannel(string tag, bool autoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y)
		{
			return AddChartTrendChannel(tag, autoScale, anchor1Time, anchor1Y, anchor2Time, anchor2Y, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override bool RemoveChartDrawing(string tag)
		{
			// Returns false when no chart is set. Otherwise the result is whatever the chart
			// returns for that tag.
			return Chart != null && Chart.RemoveDrawingObject(tag);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override void RemoveChartDrawings()
		{
			// Does nothing when no chart is set.
			Chart?.RemoveDrawings();
		}

		/// <summary>
		/// The drawing is taken out only when the entry stored under its tag is this same drawing.
		/// If a newer drawing has since taken the tag, it stays. A null drawing or a missing chart
		/// leaves everything unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public sealed override void OnDrawingRemoved(ValbeZa.Plugins.IChart chart, ValbeZa.Plugins.IDrawObject drawing)
		{
			// The indicator's chart forgets the drawing the chart took away.
			if (drawing != null && Chart != null && Chart.Drawings[drawing.Tag] == drawing)
				Chart.Drawings.Drawings.Remove(drawing.Tag);
		}
	}
}
