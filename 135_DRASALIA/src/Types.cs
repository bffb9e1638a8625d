/*
 * Holds the value types and painting helpers of a price chart. Bars pair a date with a value, and
 * candles keep their close in that value. Date/price points and rectangles map to screen boxes
 * through Geometry. Fibonacci levels carry optional pens. Static routines draw candles, bars and
 * volume columns with GDI+. Description items record where they were last painted so that mouse
 * tests can hit them. ProjectionX and ProjectionY chain two callbacks into one mapping, and they
 * undo it by inverting the callbacks in reverse order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValbeZa.API;
using ValbeZa.Helper;

namespace DRASALIA
{
	public class Default
	{
		/// <summary>
		/// Identity mapping: n comes back unchanged whichever way invert points.
		/// </summary>
		public static double ProjectionCallback(double n, bool invert)
		{
			return n;
		}
	}

	public partial class ProjectionX
	{
		public ProjectionCallback RecCol;

		public ProjectionCallback ColPel;

		/// <summary>
		/// Forward runs RecCol then ColPel, and the inverse inverts ColPel first and RecCol second,
		/// so the result round-trips. For example, if RecCol doubles and ColPel adds 10, then 3
		/// maps to 16 and 16 maps back to 3. Both fields must be set, or the call throws
		/// NullReferenceException.
		/// </summary>
		public double RecPel(double v, bool invert)
		{
			return invert ? RecCol(ColPel(v, true), true) : ColPel(RecCol(v, false), false);
		}
	}

	public partial class ProjectionY
	{
		public ProjectionCallback PrcRow;

		public ProjectionCallback RowPel;

		public double PrcPel(double v, bool invert)
		{
			// Same composition as ProjectionX.RecPel: PrcRow then RowPel forward, and the reverse
			// order with inverted callbacks backward.
			return invert ? PrcRow(RowPel(v, true), true) : RowPel(PrcRow(v, false), false);
		}
	}

	public partial class TickBar : Taggable
	{
		public DateTime Date;

		public double Value;

		public double Gross;

		public long Stamp;

		public TickBar()
		{
		}

		public TickBar(DateTime date, double value)
			: this()
		{
			this.Date = date;
			this.Value = value;
		}

		public override string ToString()
		{
			// The "s" format gives a sortable date such as 2000-01-31T09:30:00, and the value
			// follows after one space.
			return Date.ToString("s") + " " + Value;
		}
		
	}
	
	public partial class CandleBar : TickBar
	{
		public double Open;

		public double High;

		public double Low;

		/// <summary>
		/// Close has no storage of its own, so setting Close and setting Value change the same
		/// field unless a subclass overrides this property.
		/// </summary>
		public virtual double Close
		{
			get
			{
				return this.Value;
			}
			set
			{
				this.Value = value;
			}
		}
		
		public CandleBar()
		{
		}

		/// <summary>
		/// The constructor sets Close through the virtual setter, so a subclass override runs
		/// before that subclass's own constructor body. Close is kept in Value.
		/// </summary>
		public CandleBar(DateTime date, double open, double high, double low, double close)
			: this()
		{
			this.Date = date;
			this.Open = open;
			this.High = high;
			this.Low = low;
			this.Close = close;
		}

		public override string ToString()
		{
			return Date.ToString("s") + " O" + Open + " H" + High + " L" + Low + " C" + Close;
		}
	}
	
	public sealed partial class ProjectionPoint
	{
		DateTime m_x;
		double m_y;
		
		public ProjectionPoint()
		{
		}

		public ProjectionPoint(DateTime x, double y)
		{
			m_x = x;
			m_y = y;
		}
		
		public DateTime X
		{
			get
			{
				return m_x;
			}
			set
			{
				m_x = value;
			}
		}

		public double Y
		{
			get
			{
				return m_y;
			}
			set
			{
				m_y = value;
			}
		}
	}

	public sealed partial class ProjectionRectangle
	{
		DateTime m_x1;
		double m_y1;
		DateTime m_x2;
		double m_y2;

		public ProjectionRectangle()
		{
		}

		public ProjectionRectangle(DateTime x1, double y1, DateTime x2, double y2)
		{
			m_x1 = x1;
			m_y1 = y1;
			m_x2 = x2;
			m_y2 = y2;
		}

		public DateTime X1
		{
			get
			{
				return m_x1;
			}
			set
			{
				m_x1 = value;
			}
		}

		public double Y1
		{
			get
			{
				return m_y1;
			}
			set
			{
				m_y1 = value;
			}
		}

		public DateTime X2
		{
			get
			{
				return m_x2;
			}
			set
			{
				m_x2 = value;
			}
		}
		public double Y2
		{
			get
			{
				return m_y2;
			}
			set
			{
				m_y2 = value;
			}
		}

		public Rectangle ToDisplay(ChartPanel dpnl)
		{
			// X comes from the master panel's date axis and Y from this panel's price axis. Min
			// and max order the corners, so width and height are never negative whichever corner
			// each field holds.
			int x1 = Geometry.GetXByDate(dpnl.master, m_x1), x2 = Geometry.GetXByDate(dpnl.master, m_x2);
			int y1 = Geometry.GetYByPrice(dpnl, m_y1), y2 = Geometry.GetYByPrice(dpnl, m_y2);
			return Rectangle.FromLTRB(Math.Min(x1, x2), Math.Min(y1, y2), Math.Max(x1, x2), Math.Max(y1, y2));
		}


		/// <summary>
		/// Changes the fields in place so that X1/Y1 hold the earlier date and lower price.
		/// </summary>
		public void Normalize()
		{
			if (m_x1 > m_x2)
				Swap(ref m_x1, ref m_x2);
			if (m_y1 > m_y2)
				Swap(ref m_y1, ref m_y2);
		}

		void Swap<T>(ref T a, ref T b)
		{
			T t = a;
			a = b;
			b = t;
		}

		/// <summary>
		/// A null operand returns the other rectangle itself, not a copy, and two nulls return
		/// null. Both operands are normalized in place first. For example, prices 5..10 and 8..12
		/// give 5..12, spanning the earliest X1 to the latest X2.
		/// </summary>
		public static ProjectionRectangle Union(ProjectionRectangle a, ProjectionRectangle b)
		{
			if (a == null)
				return b;
			if (b == null)
				return a;
			a.Normalize();
			b.Normalize();
			return new ProjectionRectangle(a.X1 < b.X1 ? a.X1 : b.X1, Math.Min(a.Y1, b.Y1), a.X2 > b.X2 ? a.X2 : b.X2, Math.Max(a.Y2, b.Y2));
		}

		/// <summary>
		/// Closed intervals on both axes, so rectangles that only share an edge count as
		/// intersecting. Both rectangles are normalized in place, and a null rect throws.
		/// </summary>
		public bool IntersectsWith(ProjectionRectangle rect)
		{
			Normalize();
			rect.Normalize();
			return rect.X1 <= m_x2 && rect.X2 >= m_x1 && rect.Y1 <= m_y2 && rect.Y2 >= m_y1;
		}
	}

	public class FibonacciNumber : ICloneable
	{
		public bool IsVisible;

		public double Number;

		public Pen Pen;

		public bool IsHidden
		{
			get { return !IsVisible; }
		}

		/// <summary>
		/// The level, and the colour and width of its line (empty and 1 without a pen of its own).
		/// </summary>
		public double Value => Number;
		public Color Color => Pen?.Color ?? Color.Empty;
		public float LineWidth => Pen?.Width ?? 1;

		public FibonacciNumber(double number, bool isVisible)
			: this(number, isVisible, null)
		{
		}

		public FibonacciNumber(double number, bool isVisible, Pen pen)
		{
			this.Number = number;
			this.IsVisible = isVisible;
			this.Pen = pen;
		}

		public object Clone()
		{
			// The pen is cloned, so changing the clone's colour or width leaves the original level
			// untouched.
			return new FibonacciNumber(Number, IsVisible, Pen == null ? null : (Pen)Pen.Clone());
		}

		/// <summary>
		/// Levels without a pen of their own take the chart's text colour.
		/// </summary>
		public Color GetDefaultPenColor(MarketChart chart)
		{
			// Without a chart the colour falls back to black.
			return chart == null ? Color.Black : chart.ForeColor;
		}
	}

	public static class CandlePainter
	{
		/// <summary>
		/// drawBorder defaults to true, so callers that omit it get a bordered candle.
		/// </summary>
		/// <summary>
		/// x1 and x2 are the candle's left and right edges, x0 its centre; o, h, l, c are the rows of
		/// open, high, low and close. Narrower than candleMinWidth, the candle is drawn as a bar
		/// with the mini pens.
		/// </summary>
		public static void PaintCandle(Graphics g, int x1, int x0, int x2, int o, int h, int l, int c, object candle, Pen candleLine, Pen miniCandle, Pen miniCandleLine, int candleMinWidth, bool drawBorder = true)
		{
			// Narrow slots draw a bar with the first non-null pen among miniCandleLine, miniCandle
			// and candleLine. For example, x1=10, x2=12 with candleMinWidth 3 gives width 2, which
			// is below 3, so a bar is drawn.
			if (x2 - x1 < candleMinWidth)
			{
				PaintCandleBar(g, x1, x0, x2, o, h, l, c, miniCandleLine ?? miniCandle ?? candleLine);
				return;
			}
			// With drawBorder false the outline pen passed on is null, so the body is filled
			// without a border.
			PaintCandleBox(g, x1, x0, x2, o, h, l, c, candle, candleLine, miniCandle, drawBorder ? miniCandleLine : null);
		}

		public static void PaintCandleBar(Graphics g, int x1, int x0, int x2, int o, int h, int l, int c, Pen pen)
		{
			// An OHLC bar: a high-to-low line at the centre, the open tick to the left and the
			// close tick to the right.
			g.DrawLine(pen, x0, h, x0, l);
			g.DrawLine(pen, x1, o, x0, o);
			g.DrawLine(pen, x0, c, x2, c);
		}

		public static void PaintCandleBox(Graphics g, int x1, int x0, int x2, int o, int h, int l, int c, object candle, Pen candleLine, Pen miniCandle, Pen miniCandleLine)
		{
			// Rows grow downwards: a rising candle has its close row above its open row.
			PaintCandleBoxShadow(g, c <= o, x1, x0, x2, o, h, l, c, candle, candleLine);
			// The height is at least 1, so a candle whose open equals its close still shows. For
			// example, o=40, c=40 gives top 40 and height 1.
			int top = Math.Min(o, c), height = Math.Max(1, Math.Abs(o - c));
			// candle may be a Brush or a Color; a Color gets a new SolidBrush on each call, and
			// any other value means no fill.
			Brush brush = candle as Brush;
			if (brush == null && candle is Color)
				brush = new SolidBrush((Color)candle);
			if (brush != null)
				g.FillRectangle(brush, x1, top, x2 - x1, height);
			if (miniCandleLine != null)
				g.DrawRectangle(miniCandleLine, x1, top, x2 - x1, height);
		}

		public static void PaintCandleBoxShadow(Graphics g, bool up, int x1, int x0, int x2, int o, int h, int l, int c, object candle, Pen candleLine)
		{
			if (candleLine == null)
				return;
			// The upper wick runs from high to the top of the body and the lower wick from the
			// bottom of the body to low. A null candleLine skips both wicks.
			g.DrawLine(candleLine, x0, h, x0, Math.Min(o, c));
			g.DrawLine(candleLine, x0, Math.Max(o, c), x0, l);
		}
		public static void PaintCandleVolume(Graphics g, int x1, int x0, int x2, int o, int h, int l, int c, object brush, Pen linePen, int candleMinWidth, bool drawBounds)
		{
			// Brush or Color is accepted as in PaintCandleBox; anything else leaves the column
			// unfilled.
			Brush b = brush as Brush ?? (brush is Color ? new SolidBrush((Color)brush) : null);
			// A positive candleMinWidth forces at least one pixel of width. For example, x1=x2=50
			// gives width 1 with candleMinWidth 2 and width 0 with candleMinWidth 0.
			int width = Math.Max(x2 - x1, candleMinWidth > 0 ? 1 : 0);
			if (b != null)
				g.FillRectangle(b, x1, h, width, Math.Max(1, l - h));
			if (drawBounds && linePen != null)
				g.DrawRectangle(linePen, x1, h, width, Math.Max(1, l - h));
		}
	}

	/// <summary>
	/// Each selector returns one price field of a bar, so code that takes a bar-to-double function
	/// can pick the channel.
	/// </summary>
	public static class CandleChannels
	{
		public static double Open(CandleBar bar)
		{
			return bar.Open;
		}

		public static double High(CandleBar bar)
		{
			return bar.High;
		}

		public static double Low(CandleBar bar)
		{
			return bar.Low;
		}

		public static double Close(CandleBar bar)
		{
			return bar.Close;
		}
	}

	public partial class ChartJunctionPlace
	{
		public int Pixel;

		/// <summary>
		/// Neither constructor creates this list, so it is null until a caller assigns one.
		/// </summary>
		public List<IChartJunctionObject> Objects;

		public ChartJunctionPlace()
		{
		}

		public ChartJunctionPlace(int pixel)
		{
			this.Pixel = pixel;
		}
	}
	
	public class ChartPanelDescriptionItem : Taggable
	{
		public string Text;
		public object Tag;

		/// <summary>
		/// Set by Paint; until the first paint it is the empty rectangle at the origin, which
		/// Rectangle.Contains never hits.
		/// </summary>
		internal Rectangle Rect;

		SizeF textSize
			;

		int? selectedObjectId
			;

		public int? SelectedObjectId
		{
			get
			{
				return selectedObjectId;
			}
			set { selectedObjectId = value; }
		}

		public ChartPanelDescriptionItem()
		{
		}

		public ChartPanelDescriptionItem(string text)
			: this()
		{
			this.Text = text;
		}

		/// <summary>
		/// The item is hit inside the box it was last painted in.
		/// </summary>
		public virtual bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop, Tags.ChartPanelDescriptionAppearanceTag appr)
		{
			return Rect.Contains(x, y);
		}

		/// <summary>
		/// Writes the item's text at x, y in the appearance's font and brush; returns its size.
		/// </summary>
		public virtual SizeF Paint(Graphics g, ChartPanel pnl, int x, int y, Tags.ChartPanelDescriptionAppearanceTag appr)
		{
			// Empty text draws nothing and returns a zero size, and Rect keeps whatever value it
			// last had.
			if (string.IsNullOrEmpty(this.Text))
				return SizeF.Empty;
			// The appearance's font wins, with the chart font as fallback; the same font is used
			// to measure and to draw, so the box matches the text.
			Font font = appr.Font ?? Fonts.ChartFont;
			this.textSize = g.MeasureString(this.Text, font);
			// Rounding up makes the hit box cover the whole text; a measured 37.2 by 13.6 becomes
			// 38 by 14.
			this.Rect = new Rectangle(x, y, (int)Math.Ceiling(textSize.Width), (int)Math.Ceiling(textSize.Height));
			// Without a brush from the appearance the text is drawn in black.
			g.DrawString(this.Text, font, appr.GetBrush(pnl, Rect.Location) ?? Brushes.Black, x, y);
			return this.textSize;
		}
	}

	public class ExceptionEventArgs : EventArgs
	{
		/// <summary>
		/// Read-only after construction, so every handler sees the same exception.
		/// </summary>
		private readonly Exception exception;

		public Exception Exception
		{
			get
			{
				return this.exception;
			}
		}

		public ExceptionEventArgs(Exception ex)
		{
			this.exception = ex;
		}
	}
	
	public class ChartPatternLine : Taggable, IChartPanelObject
	{
		public double X1;
		public double X2;
		public double Y1;
		public double Y2;

		protected bool DrawingMode;
		protected int Ds;
		private int pixelX1;
		private int pixelY1;
		private int pixelX2;
		private int pixelY2;
		private int pixelOffset;

		public bool DrawingTest(ChartPanel dpnl, int x, int y, MouseOperation mop)
		{
			return true;
		}

		public ChartPatternLine()
		{
		}

		public ChartPatternLine(bool drawingMode)
		{
			this.DrawingMode = drawingMode;
		}

		/// <summary>
		/// The arguments alternate x and y per point, while the fields are declared as both x
		/// values first.
		/// </summary>
		public ChartPatternLine(double x1, double y1, double x2, double y2)
			: this()
		{
			this.X1 = x1;
			this.Y1 = y1;
			this.X2 = x2;
			this.Y2 = y2;
		}

		public Type ObjectType
		{
			get
			{
				return null;
			}
		}

		public void Paint(ChartPanel pnl, PaintEventArgs e)
		{
		}

		public bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
		{
			return true;
		}

		public void OnSelect(bool selected, ChartPanel pnl)
		{
		}

		public ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
		{
			return null;
		}

		public void Sync(IChartPanelObject sourceObject)
		{
		}
	}
}
