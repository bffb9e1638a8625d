/*
 * Defines the tag objects that the chart attaches to panels, series and drawings: marker tags with
 * no state, hooks that map values to columns, hooks for painting a data chart, and appearance
 * settings for drawings, axes and the crosshair. Most classes build one shared Default instance in
 * a static constructor, which the runtime runs once before the type is first used.
 * TagDrawingProperties builds its preset pens and property sets the same way, and
 * TagAxisAppearance builds its fonts. Among the column hooks, TagColEquiVolume checks the data
 * chart's candles for a TagCol before it calls the base TagCol conversion.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Helper;

namespace DRASALIA.Tags
{
    /// <summary>
    /// Declares no fields, so one shared Default instance can be used in every place this tag is
    /// needed.
    /// </summary>
    public class TagMouseIgnore : Tag
    {
        /// <summary>
        /// Readonly, so the instance built in the static constructor cannot be replaced after type
        /// initialization.
        /// </summary>
        public static readonly TagMouseIgnore Default;

        static TagMouseIgnore()
        {
            Default = new TagMouseIgnore();
        }
    }

    /// <summary>
    /// A marker tag with no fields, shared through Default in the same way as TagMouseIgnore.
    /// </summary>
    public class TagLocked : Tag
    {
        public static readonly TagLocked Default;

        public override object Clone() { return null; }


        static TagLocked()
        {
            Default = new TagLocked();
        }
    }

    /// <summary>
    /// Another field-less marker tag that keeps a single readonly Default instance.
    /// </summary>
    public class TagNotEditable : Tag
    {
        public static readonly TagNotEditable Default;

        static TagNotEditable()
        {
            Default = new TagNotEditable();
        }
    }

    /// <summary>
    /// A field-less marker tag with a readonly Default, laid out like TagLocked.
    /// </summary>
    public class TagReadOnly : Tag
    {
        public static readonly TagReadOnly Default;

        public override object Clone() { return null; }

        static TagReadOnly()
        {
            Default = new TagReadOnly();
        }
    }

    public partial class TagChartPriceMarkerFormatter : Tag
    {
        /// <summary>
        /// Built once by the static constructor below and readonly from then on.
        /// </summary>
        public static readonly TagChartPriceMarkerFormatter Default;

        public virtual string FormatPriceMarkerValue(double price, double max, double min, bool is4Marker)
        {
            return null;
        }

        public virtual double GetPanelTickSize(ChartPanel panel, double max, double min)
        {
            return 0;
        }

        static TagChartPriceMarkerFormatter()
        {
            Default = new TagChartPriceMarkerFormatter();
        }
    }

    /// <summary>
    /// A base for conversions between a value and a column position; Direct and Inverse take the
    /// same seven arguments, and subclasses override them.
    /// </summary>
    public class TagCol : Tag
    {
        public virtual double Direct(DataChart dc, double s, double m, double n, double w, double sr, double lr)
        {
            return 0;
        }

        public virtual double Inverse(DataChart dc, double s, double m, double n, double w, double sr, double lr)
        {
            return 0;
        }
    }

    /// <summary>
    /// Holds the volume DataChart passed to its constructor, and checks the candles of the chart it
    /// is given before it converts.
    /// </summary>
    public class TagColEquiVolume : TagCol
    {
        private DataChart _volume;

        public TagColEquiVolume(DataChart volume)
        {
            _volume = volume;
        }

        public double GetVolumeGross(int i)
        {
            return 0;
        }

        /// <summary>
        /// Returns s unchanged if the chart has no candles or its candles carry no TagCol; for
        /// example, when dc.Candles is null the result is s itself. Only when both are present does
        /// the call go on to the base Direct.
        /// </summary>
        public override double Direct(DataChart dc, double s, double m, double n, double w, double sr, double lr)
        {
            var p = dc.Candles;
            if (p == null)
                return s;
            // GetTagByType is expected to return null when no tag of that type is attached, which
            // the next check relies on.
            var q = p.GetTagByType<TagCol>();
            if (q == null)
                return s;
            return base.Direct(dc, s, m, n, w, sr, lr);
        }

        /// <summary>
        /// Mirrors Direct with the same two guards: no candles or no TagCol on them gives back s,
        /// and otherwise the base Inverse is called.
        /// </summary>
        public override double Inverse(DataChart dc, double s, double m, double n, double w, double sr, double lr)
        {
            var p = dc.Candles;
            if (p == null)
                return s;
            var q = p.GetTagByType<TagCol>();
            if (q == null)
                return s;
            return base.Inverse(dc, s, m, n, w, sr, lr);
        }

        private double CalculateWidth(double value, bool inverse, int col) { return 0; }
    }

    public class TagDataChart : Tag
    {
        /// <summary>
        /// Public and not readonly, so any caller may assign a different shared instance after the
        /// static constructor has run.
        /// </summary>
        public static TagDataChart Default;
        public int Col;
        public DataChart _data;

        public TagDataChart()
        {
        }

        public TagDataChart(int col)
        {
        }

        public virtual TickBar GetByCol(DataChart data, int c)
        {
            return null;
        }

        public virtual double FindColByDate(DataChart data, DateTime dt)
        {
            return 0;
        }

        public double GetDateByCol(int c)
        {
            return 0;
        }

        public virtual int GetColCount(DataChart data)
        {
            return 0;
        }

        public virtual ITagDataChartItem GetItemTag(DataChart data, int item)
        {
            return null;
        }

        public virtual bool Paint(DataChart data, ChartPanel pnl, PaintEventArgs e)
        {
            return false;
        }

        static TagDataChart()
        {
            Default = new TagDataChart();
        }
    }

    /// <summary>
    /// Subclasses must give the stripe item lookup, the void check for a TickBar, and the pair
    /// InitializeTag/ContinueTag; ContinueTag takes the previous item so that a subclass can build
    /// each item from the one before it.
    /// </summary>
    public abstract class TagDataChartSerial : TagDataChart
    {
        public CandleChannel SourceMax;
        public CandleChannel SourceMin;

        /// <summary>
        /// Public field with no initializer, so it is false until a caller sets it.
        /// </summary>
        public bool PaintCandles;

        public abstract ITagDataChartItem GetItemTagStripe(DataChart data, int item);

        public abstract Tag IsVoidTag(TickBar c);

        public abstract ITagDataChartItem InitializeTag(TickBar c, double vm, double vx);

        public abstract ITagDataChartItem ContinueTag(ITagDataChartItem cp, TickBar tickBar, double vm, double vx);

        public override ITagDataChartItem GetItemTag(DataChart data, int item)
        {
            return null;
        }

        public override int GetColCount(DataChart data)
        {
            return 0;
        }

        public override double FindColByDate(DataChart data, DateTime dt)
        {
            return 0;
        }
    }

    public class TagGlobalDrawing : Tag
    {
        /// <summary>
        /// Not readonly, unlike the marker tags' Default fields, so it can be reassigned at run
        /// time.
        /// </summary>
        public static TagGlobalDrawing Default;
        public bool IsGlobal;
        public long DrawingId;

        public TagGlobalDrawing()
        {
        }

        public TagGlobalDrawing(bool isGlobal)
        {
        }

        public TagGlobalDrawing(bool isGlobal, long drawingId)
        {
        }

        public override object Clone()
        {
            return null;
        }

        static TagGlobalDrawing()
        {
            Default = new TagGlobalDrawing();
        }
    }

    public class TagDrawingProperties : Tag
    {
        /// <summary>
        /// The three static pens are created in the static constructor; they are shared objects, so
        /// changing one changes it for every user.
        /// </summary>
        public static readonly Pen DefaultLightPriceLinePen;
        public static readonly Pen DefaultDarkPriceLinePen;
        public static readonly Pen DefaultDrawingBluePen;
        public static readonly TagDrawingProperties FreehandDefault;

        /// <summary>
        /// The private presets are built once in the static constructor.
        /// </summary>
        private static readonly TagDrawingProperties _elliottWaveDefault;

        private static readonly TagDrawingProperties _elliottWaveAlternateDefault;

        private static readonly TagDrawingProperties _baseDefault;

        private static readonly TagDrawingProperties _trendLineDefault;

        private static readonly TagDrawingProperties _trendLineAdvancedDefault;

        public Pen Pen;

        public Brush BackColor;

        public Brush ForeColor;

        public List<Pen> LinePens;

        public List<SolidBrush> FillColors;

        public MagnetizeType Magnetize;

        public DrawingExtensionDirection ExtensionDirection;

        public DrawingExtensionMovement ExtensionMovement;

        public int Flag;

        public Font Font;

        public static TagDrawingProperties Default
        {
            get { return null; }
        }

        public static TagDrawingProperties DefaultTrendLine
        {
            get { return null;  }
        }

        public static TagDrawingProperties DefaultTrendLineAdvanced
        {
            get { return null;  }
        }

        public static TagDrawingProperties ElliottWaveDefault
        {
            get { return null;  }
        }

        public TagDrawingProperties()
        {
        }

        public TagDrawingProperties(Pen pen) : this(pen, null)
        {
        }

        public TagDrawingProperties(Brush brush) : this(null, brush)
        {
        }

        public TagDrawingProperties(Pen pen, Brush brush) : this(pen, brush, MagnetizeType.None)
        {
        }

        public TagDrawingProperties(Pen pen, Brush brush, MagnetizeType magnetize) : this(pen, brush, null, magnetize)
        {
        }

        /// <summary>
        /// The other constructors all end here: each shorter overload passes null for the brushes
        /// it lacks and MagnetizeType.None. For example, new TagDrawingProperties(brush) gives Pen
        /// null, BackColor brush, ForeColor null and Magnetize None, while LinePens, FillColors,
        /// Font and Flag keep their default values.
        /// </summary>
        public TagDrawingProperties(Pen pen, Brush brush, Brush foreColor, MagnetizeType magnetize)
        {
            Pen = pen;
            BackColor = brush;
            ForeColor = foreColor;
            Magnetize = magnetize;
        }

        public static TagDrawingProperties GetDefault(object p)
        {
            return null;
        }
        
        public static TagDrawingProperties GetChartRulerDefault(object p)
        {
            return null;
        }
        
        public static TagDrawingProperties GetTrendLineDefault(object pnl)
        {
            return null;
        }
        
        public static TagDrawingProperties GetTrendLineAdvancedDefault(object pnl)
        {
            return null;
        }
        
        public static TagDrawingProperties GetElliottWaveDefault(object pnl)
        {
            return null;
        }

        public Pen GetCorrectPen(MarketChart chart, out bool isNew)
        {
            isNew = false;
            return null;
        }

        public override object Clone() { return null; }


        static TagDrawingProperties()
        {
            DefaultLightPriceLinePen = new Pen(ValbeZa.Helper.DefaultColors.LightGray);
            DefaultDarkPriceLinePen = new Pen(ValbeZa.Helper.DefaultColors.DarkBlack);
            // Blue pen 1.5 pixels wide, unlike the two price line pens, which use the Pen default
            // width.
            DefaultDrawingBluePen = new Pen(Color.Blue, 1.5f);

            // A new Pen is made from EmptyPen's color at width 2 rather than sharing EmptyPen, so
            // this preset's width can differ.
            FreehandDefault = new TagDrawingProperties(new Pen(EmptyPen.Color, 2));

            // The object initializer runs after the constructor, so Magnetize is first set to None
            // by the constructor chain and then replaced by ToHL; Flag becomes 1 and Font is taken
            // from Fonts.ChartFont.
            _elliottWaveDefault = new TagDrawingProperties(EmptyPen, (Brush)null) { Flag = 1, Font = Fonts.ChartFont, Magnetize = MagnetizeType.ToHL };
            // Built with the same settings as the preset above, but as a separate object, so
            // changing one does not change the other.
            _elliottWaveAlternateDefault = new TagDrawingProperties(EmptyPen, (Brush)null) { Flag = 1, Font = Fonts.ChartFont, Magnetize = MagnetizeType.ToHL };
            // The base, trend line and advanced trend line presets each get EmptyPen through an
            // initializer and keep null brushes and MagnetizeType.None.
            _baseDefault = new TagDrawingProperties { Pen = EmptyPen };
            _trendLineDefault = new TagDrawingProperties { Pen = EmptyPen };
            _trendLineAdvancedDefault = new TagDrawingProperties { Pen = EmptyPen };
        }
    }

    public class ChartPatternLineGroupTag : Tag
    {
        public readonly int GroupId;

        public ChartPatternLineGroupTag(int groupId)
        {
        }
    }

    public class TagShowMarker : Tag
    {
        public static readonly TagShowMarker Default;
        private bool _showMarker;

        public bool ShowMarker
        {
            get { return true; }
            set
            {
            }
        }

        public TagShowMarker()
        {
        }

        public TagShowMarker(bool showMarker)
        { 
        }

        public override object Clone() { return null; }


        static TagShowMarker()
        {
            // The shared Default is built with true through the bool constructor, not through the
            // parameterless one.
            Default = new TagShowMarker(true);
        }
    }

    public static class StaticChartColors
    {
        /// <summary>
        /// Field initializers run when the static class is first used, so these colors, brushes and
        /// pens are created once and shared.
        /// </summary>
        public static readonly Color PartialUpColor = Color.FromArgb(100, 115, 255);
        public static readonly Color PartialDownColor = Color.Chocolate;

        /// <summary>
        /// Color.FromArgb(50, Color.Aquamarine) keeps Aquamarine's RGB values and sets alpha to 50
        /// out of 255, so the background is mostly see-through.
        /// </summary>
        public static readonly Brush OrdersGroupBackground = new SolidBrush(Color.FromArgb(50, Color.Aquamarine));
        /// <summary>
        /// Refers to the shared System.Drawing Pens.Black rather than creating a new pen.
        /// </summary>
        public static readonly Pen ArrowColor = Pens.Black;

        public static Pen GetOutlinePen(ChartPanel pnl)
        {
            return null;
        }
    }

    public class TagAxisAppearance : Tag
    {
        public static readonly Font SmallDefaultFont;
        public static readonly Font DefaultFont;
        public static readonly TagAxisAppearance Default;
        private Pen _outline;
        private Brush _background;
        private Font _font;
        private Brush _text;

        public Pen Outline
        {
            get { return null; }
            set
            {
            }
        }

        public Brush Background
        {
            get { return null; }
            set
            {
            }
        }

        public Font Font
        {
            get { return null; }
            set
            {
            }
        }

        public Brush Text
        {
            get { return null; }
            set
            {
            }
        }

        public virtual void DrawBackground(Graphics g, Rectangle r)
        {
        }

        public virtual void DrawString(Graphics g, PointF layout, string text)
        {
        }

        public override object Clone() { return null; }

        public TagAxisAppearance()
        {
        }

        static TagAxisAppearance()
        {
            // The static fields are assigned in order: the 7 and 8 point sans serif fonts first,
            // then the Default instance.
            SmallDefaultFont = new System.Drawing.Font(FontFamily.GenericSansSerif, 7);
            DefaultFont = new System.Drawing.Font(FontFamily.GenericSansSerif, 8);
            Default = new TagAxisAppearance();
        }
    }

    public class TagCrossHairAppearance : Tag
    {
        /// <summary>
        /// Public and not readonly, so callers may swap in another shared appearance after type
        /// initialization.
        /// </summary>
        public static TagCrossHairAppearance Default;
        private Brush _crossHairText;
        private Pen _crossHairBorder;
        private Brush _crossHairFill;
        private Pen _crossHairLine;

        public Brush CrossHairText
        {
            get { return null; }
            set
            {
            }
        }

        public Pen CrossHairBorder
        {
            get { return null; }
            set
            {
            }
        }

        public Brush CrossHairFill
        {
            get { return null; }
            set
            {
            }
        }

        public Pen CrossHairLine
        {
            get { return null; }
            set
            {
            }
        }

        public TagCrossHairAppearance()
        {
        }

        static TagCrossHairAppearance()
        {
            Default = new TagCrossHairAppearance();
        }
    }
}
