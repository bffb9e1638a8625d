using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Newtonsoft.Json;
using DRASALIA;
using DRASALIA.Tags;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Design;
using System.Xml.Serialization;
#if UNRESOLVED_API // these namespaces (user controls, the drawing core, Nevron, the JSON converters) stand nowhere
using ValbeZa.UserControls;
using DRASALIA.Core;
using DRASALIA.Drawing;
using Nevron.GraphicsCore;
using Nevron.Transitions;
using JSONConverters = ValbeZa.Helper.JSONConverters;
#endif

namespace ValbeZa.ChartManager.DrawingTemplate
{
	#region DRASALIAStandardDrawingTemplateItems

	/// <summary>
	/// Every template item keeps a public parameterless constructor. Deserializers such as
	/// XmlSerializer need one to rebuild a preset, so removing it breaks loading of saved
	/// templates.
	/// </summary>
	[Serializable]
	public class DotTemplateItem : StandardDrawingTemplateItem
	{
		#region Constructors

		public DotTemplateItem() { }

		public DotTemplateItem(ChartDot dot) : base(dot)
		{

		}

		#endregion
	}

	[Serializable]
	public class SquareTemplateItem : StandardDrawingTemplateItem
	{
		#region Constructors

		public SquareTemplateItem() { }

		public SquareTemplateItem(ChartSquare square) : base(square)
		{


		}

		#endregion
	}

	[Serializable]
	public class ArrowRightTemplateItem : StandardDrawingTemplateItem
	{
		#region Constructors

		public ArrowRightTemplateItem() { }

		public ArrowRightTemplateItem(ChartArrowRight arrowright) : base(arrowright)
		{



		}

		#endregion
	}

	[Serializable]
	public class ArrowLeftTemplateItem : StandardDrawingTemplateItem
	{
		#region Constructors

		public ArrowLeftTemplateItem() { }

		public ArrowLeftTemplateItem(ChartArrowLeft arrowleft) : base(arrowleft)
		{



		}

		#endregion
	}

	[Serializable]
	public class ArrowUpTemplateItem : StandardDrawingTemplateItem
	{
		#region Constructors

		public ArrowUpTemplateItem() { }

		public ArrowUpTemplateItem(ChartArrowUp arrowup) : base(arrowup)
		{



		}

		#endregion
	}

	[Serializable]
	public class ArrowDownTemplateItem : StandardDrawingTemplateItem
	{
		#region Constructors

		public ArrowDownTemplateItem() { }

		public ArrowDownTemplateItem(ChartArrowDown arrowdown) : base(arrowdown)
		{



		}

		#endregion
	}

	[Serializable]
	public class GannFanTemplateItem : StandardDrawingTemplateItem
	{
		#region Constructors

		public GannFanTemplateItem() { }

		public GannFanTemplateItem(ChartGannFan gannfan) : base(gannfan)
		{




		}

		#endregion
	}

	[Serializable]
	public class AndrewsPitchforkTemplateItem : StandardDrawingTemplateItem
	{
		#region Constructors

		public AndrewsPitchforkTemplateItem() { }

		public AndrewsPitchforkTemplateItem(ChartAndrewsPitchfork andrewspitchfork) : base(andrewspitchfork)
		{





		}

		#endregion
	}

	[Serializable]
	public class TriangleTemplateItem : StandardDrawingTemplateItem
	{
		#region Constructors

		public TriangleTemplateItem() { }

		public TriangleTemplateItem(ChartTriangle triangle) : base(triangle)
		{




		}

		#endregion
	}

	[Serializable]
	public class RulerTemplateItem : StandardDrawingTemplateItem
	{
		#region Constructors

		public RulerTemplateItem() { }

		public RulerTemplateItem(ChartRuler ruler) : base(ruler)
		{





		}

		#endregion
	}

	[Serializable]
	public class TironeLevelsTemplateItem : StandardDrawingTemplateItem
	{
		#region Constructors

		public TironeLevelsTemplateItem() { }

		public TironeLevelsTemplateItem(ChartTironeLevels tironelevels) : base(tironelevels)
		{


		}

		#endregion
	}

	[Serializable]
	public class ErrorChannelTemplateItem : StandardDrawingTemplateItem
	{
		#region Constructors

		public ErrorChannelTemplateItem() { }

		public ErrorChannelTemplateItem(ChartErrorChannel errorchannel) : base(errorchannel)
		{






		}

		#endregion
	}

	[Serializable]
	public class QuadrantLinesTemplateItem : StandardDrawingTemplateItem
	{
		#region Constructors

		public QuadrantLinesTemplateItem() { }

		public QuadrantLinesTemplateItem(ChartQuadrantLines quadrantlines) : base(quadrantlines)
		{



		}

		#endregion
	}

	[Serializable]
	public class RaffRegressionTemplateItem : StandardDrawingTemplateItem
	{
		#region Constructors

		public RaffRegressionTemplateItem() { }

		public RaffRegressionTemplateItem(ChartRaffRegression raffregression) : base(raffregression)
		{


		}

		#endregion
	}

	[Serializable]
	public class TrendChannelTemplateItem : StandardDrawingTemplateItem
	{
		#region Constructors

		public TrendChannelTemplateItem() { }

		public TrendChannelTemplateItem(ChartTrendChannel trendchannel) : base(trendchannel)
		{




		}

		#endregion
	}

	[Serializable]
	public class HorizontalLineTemplateItem : StandardDrawingTemplateItem
	{
		private bool showPriceMarker;

		#region Properties

		public bool ShowPriceMarker
		{
			get { return true; }
			set { }
		}

		#endregion

		#region Constructors

		public HorizontalLineTemplateItem() { }

		public HorizontalLineTemplateItem(ChartHorizontalLine horizontalline) : base(horizontalline)
		{




		}
		#endregion

		#region Methods

		/// <summary>
		/// This override replaces the base tagging entirely, so horizontal lines created from this
		/// template get no id or plugin tag from here.
		/// </summary>
		protected override void AddTags2Drawing(Taggable taggable)
		{
		}
		#endregion
	}

	[Serializable]
	public class VerticalLineTemplateItem : StandardDrawingTemplateItem
	{
		private bool showTimeMarker;

		#region Properties

		public bool ShowTimeMarker
		{
			get { return true; }
			set { }
		}

		#endregion

		#region Constructors

		public VerticalLineTemplateItem() { }

		public VerticalLineTemplateItem(ChartVerticalLine verticalline) : base(verticalline)
		{




		}
		#endregion

		#region Methods

		/// <summary>
		/// This override replaces the base tagging entirely, so vertical lines created from this
		/// template get no id or plugin tag from here.
		/// </summary>
		protected override void AddTags2Drawing(Taggable taggable)
		{
		}
		#endregion
	}

	[Serializable]
	public class FreeHandTemplateItem : StandardDrawingTemplateItem
	{
		#region Constructors

		public FreeHandTemplateItem() { }

		public FreeHandTemplateItem(ChartFreeHand freehand) : base(freehand)
		{



		}

		#endregion
	}

	[Serializable]
	public class ElliottWaveTemplateItem : StandardDrawingTemplateItem
	{
		#region Constructors

		public ElliottWaveTemplateItem() { }

		public ElliottWaveTemplateItem(ChartElliottWave elliottwave) : base(elliottwave)
		{



		}

		#endregion
	}


	#endregion

	#region FibonacciTemplateItems
	/// <summary>
	/// Fibonacci tools derive from FibonacciDrawingTemplateItem rather than the standard base.
	/// Moving a class between the two bases changes which members a saved preset carries.
	/// </summary>
	[Serializable]
	public class FibonacciArcsTemplateItem : FibonacciDrawingTemplateItem
	{
		#region Constructors

		public FibonacciArcsTemplateItem() { }

		public FibonacciArcsTemplateItem(ChartFibonacciArcs fibonacciarcs) : base(fibonacciarcs)
		{




		}

		#endregion
	}

	[Serializable]
	public class FibonacciFanTemplateItem : FibonacciDrawingTemplateItem
	{
		#region Constructors

		public FibonacciFanTemplateItem() { }

		public FibonacciFanTemplateItem(ChartFibonacciFan fibonaccifan) : base(fibonaccifan)
		{




		}


		#endregion
	}

	[Serializable]
	public class FibonacciRetracementsTemplateItem : FibonacciDrawingTemplateItem
	{
		#region Constructors

		public FibonacciRetracementsTemplateItem() { }

		public FibonacciRetracementsTemplateItem(ChartFibonacciRetracements fibonacciretracements) : base(fibonacciretracements)
		{




		}

		#endregion
	}

	[Serializable]
	public class FibonacciTimeZonesTemplateItem : FibonacciDrawingTemplateItem
	{
		#region Constructors

		public FibonacciTimeZonesTemplateItem() { }

		public FibonacciTimeZonesTemplateItem(ChartFibonacciTimeZones fibonaccitimezones) : base(fibonaccitimezones)
		{



		}

		#endregion
	}

	[Serializable]
	public class FibonacciProjectionsTemplateItem : FibonacciDrawingTemplateItem
	{
		#region Constructors

		public FibonacciProjectionsTemplateItem() { }

		public FibonacciProjectionsTemplateItem(ChartFibonacciProjections fibonacciprojections) : base(fibonacciprojections)
		{




		}


		#endregion
	}

	[Serializable]
	public class MirrorTrendLineTemplateItem : FibonacciDrawingTemplateItem
	{
		#region Constructors

		public MirrorTrendLineTemplateItem() { }

		public MirrorTrendLineTemplateItem(ChartMirrorTrendLine mirrortrendline) : base(mirrortrendline)
		{







		}


		#endregion
	}

	[Serializable]
	public class MirrorTrendLineProjectionTemplateItem : FibonacciDrawingTemplateItem
	{
		#region Constructors

		public MirrorTrendLineProjectionTemplateItem() { }

		public MirrorTrendLineProjectionTemplateItem(ChartMirrorTrendLineProjection mirrortrendlineprojection) : base(mirrortrendlineprojection)
		{







		}

		#endregion
	}

	#endregion

	#region TextTemplateItems

	/// <summary>
	/// Labels derive from TextTemplateItem, keeping text-specific template data apart from the
	/// standard drawings.
	/// </summary>
	[Serializable]
	public class LabelTemplateItem : TextTemplateItem
	{
		#region Constructors

		public LabelTemplateItem() { }

		public LabelTemplateItem(ChartLabel label) : base(label)
		{



		}

		#endregion
	}
	#endregion


	#region BaseItems

	#region StandardItems

	/// <summary>
	/// Common base for templates whose drawings need only the shared property and dynamics capture
	/// plus id tagging. Subclasses override AddTags2Drawing only when they tag differently.
	/// </summary>
	[Serializable]
	public abstract class StandardDrawingTemplateItem : BaseDrawingTemplateItem
	{
		#region Constructors

		protected StandardDrawingTemplateItem() { }

		protected StandardDrawingTemplateItem(Taggable taggable) : base(taggable)
		{
			GetPropertiesFromObject(taggable);
		}
		#endregion

		/// <summary>
		/// Copies the drawing's property configuration and dynamics into the base template, so a
		/// preset can reapply them later. Call it before serializing; until then both base values
		/// keep whatever they held before.
		/// </summary>
		protected void GetPropertiesFromObject(Taggable taggable)
		{
			// The drawing's pens: its line, and for a chart line the line again, its begin and its end (ApplyToDrawing
			// reads them at 0, 2 and 3); the fill as the back colour.
			var chartLine = taggable as ChartLine;
			Lines = chartLine != null
				? new List<XmlPen> { new XmlPen(taggable.Pen), new XmlPen(taggable.Pen), chartLine.BeginPen == null ? null : new XmlPen(chartLine.BeginPen), chartLine.EndPen == null ? null : new XmlPen(chartLine.EndPen) }
				: new List<XmlPen> { new XmlPen(taggable.Pen) };
			var fill = taggable.GetTag<TagDrawingProperties>()?.BackColor as SolidBrush;
			BackColor = (fill?.Color ?? Color.Empty).ToArgb().ToString();
#if UNRESOLVED_API
			// The property list, dynamics and analyzer of another generation of the drawings.
			// The taggable must not be null. The list is read from the drawing at call time, so
			// later edits to the drawing are not reflected here.
			base.PropertiesConfiguration = taggable.GetPropertysList();
			// Dynamics are captured separately from properties, so both must be read for a
			// complete preset.
			base.BTDynamics = taggable.GetDynamicsList();
			StringCollection properties = PropertyAnalyzer.GetProperties(taggable);
#endif
		}

		/// <summary>
		/// Tags a drawing built from this template. A missing cross-reference tag counts as
		/// "false", so only drawings explicitly marked as cross-referenced skip the new-id path.
		/// Those keep their existing id, and LoadAvailable is called with that id and the drawing's
		/// own runtime type.
		/// </summary>
		protected override void AddTags2Drawing(Taggable taggable)
		{
			AddDefaultTags2Drawing(taggable);
#if UNRESOLVED_API
			// The tag set, ids and plug-in marks of another generation of the drawings.
			// if the user want to base News, etc.. all drawings should have the userplugin-tag
			if (StringHelper.BoolParse(taggable.TagSet.TryGet(C.TAG_USER_CROSSREF, "false")) == false)
			{
				// The id comes from the shared Drawing counter, so every new drawing gets the next
				// number in the same sequence as other drawings. The number is stored as a string
				// because the tag set holds text values.
				taggable.TagSet.Add(C.TAG_USER_CRTID, BaseObject.GetNextID<Drawing>().ToString());
				// The id tag is added before this marker so that a drawing carrying the marker
				// always carries an id as well. The value is the literal text "false", not a bool.
				taggable.TagSet.Add(C.TAG_USER_CRTPlugin, "false");
			}
			else
				taggable.LoadAvailable(taggable.GetType(), false, ((Taggable)taggable).TagSet.TryGet<int>(C.TAG_USER_CRTID));
#endif
		}

		/// <summary>
		/// Left empty, so restoring from a tag changes nothing on this base. Subclasses that store
		/// state in tags must override it.
		/// </summary>
		public override void InitFromTag(Tag tag)
		{
		}
	}
	#endregion

	#endregion
}
