using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Dalbezo.CommonResources;
using ValbeZa.UserControls;
using ValbeZa.Plugins;
using ValbeZa.API;
using ValbeZa.UserControls.Base;
using ValbeZa.Helper;
using ValbeZa.Plugins.Projection;

namespace DRASALIA
{
	public class Default
	{
		/// <summary>
		/// Identity mapping: the input comes back unchanged whichever direction invert asks for, so
		/// 12.5 maps to 12.5 both ways.
		/// </summary>
		public static double ProjectionCallback(double n, bool invert)
		{
			return n;
		}
	}

	/// <summary>
	/// Both callbacks are plain delegate fields and stay null until a caller assigns them.
	/// </summary>
	public class ProjectionX
	{
		public ProjectionCallback RecCol;

		public ProjectionCallback ColPel;

		public double RecPel(double v, bool invert)
		{
			return 0.0;

		}
	}

	public class ProjectionY
	{
		public ProjectionCallback PrcRow;

		public ProjectionCallback RowPel;

		public double PrcPel(double v, bool invert)
		{
			return 0.0;
		}
	}

	public class TickBar : Taggable
	{
		public DateTime Date;

		public double Value;

		public double Gross;

		public long Stamp;

		public TickBar()
		{
		}

		/// <summary>
		/// Only Date and Value are set; Gross and Stamp keep their default of 0.
		/// </summary>
		public TickBar(DateTime date, double value)
			: this()
		{
			this.Date = date;
			this.Value = value;
		}

		public override string ToString()
		{
			return null;
		}
		
	}
	
	/// <summary>
	/// Adds the open, high and low values to the tick record. Close is virtual so derived bars can
	/// supply it.
	/// </summary>
	public class CandleBar : TickBar
	{
		public double Open;

		public double High;

		public double Low;

		public virtual double Close
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}
		
		public CandleBar()
		{
		}

		/// <summary>
		/// The constructor sets Close through the virtual setter, so a subclass override runs
		/// before that subclass's own constructor body. Value is not set here and stays 0.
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
			return null;
		}
	}
	
	public sealed class ProjectionPoint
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
			}
		}

		public double Y
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}
	}

	public sealed class ProjectionRectangle
	{
		DateTime m_x1;
		double m_y1;
		DateTime m_x2;
		double m_y2;

		public ProjectionRectangle()
		{
		}

		/// <summary>
		/// The corners are stored exactly as passed. This constructor does not reorder them, so X1
		/// may be later than X2 and Y1 may be above Y2.
		/// </summary>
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
			}
		}

		public double Y1
		{
			get
			{
				return 0;
			}
			set
			{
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
			}
		}
		public double Y2
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		public Rectangle ToDisplay(ChartPanel dpnl)
		{
			return default(Rectangle);
		}


		public void Normalize()
		{
		}

		void Swap<T>(ref T a, ref T b)
		{
		}

		public static ProjectionRectangle Union(ProjectionRectangle a, ProjectionRectangle b)
		{
			return null;
		}

		public bool IntersectsWith(ProjectionRectangle rect)
		{
			return true;
		}
	}

	public class FibonacciNumber : ICloneable
	{
		public bool IsVisible;

		public double Number;

		public Pen Pen;

		public bool IsHidden
		{
			get { return true; }
		}

		/// <summary>
		/// Chains with a null pen, so callers of this overload get no explicit pen.
		/// </summary>
		public FibonacciNumber(double number, bool isVisible)
			: this(number, isVisible, null)
		{
		}

		public FibonacciNumber(double number, bool isVisible, Pen pen)
		{
		}

		public object Clone()
		{
			return null;
		}

		public Color GetDefaultPenColor(MarketChart chart)
		{
			return default(Color);
		}
	}

	public static class CandlePainter
	{
		/// <summary>
		/// drawBorder defaults to true, so callers that omit it get a bordered candle.
		/// </summary>
		public static void PaintCandle(Graphics g, int x1, int x0, int x2, int o, int h, int l, int c, object candle, Pen candleLine, Pen miniCandle, Pen miniCandleLine, int candleMinWidth, bool drawBorder = true)
		{
		}

		public static void PaintCandleBar(Graphics g, int x1, int x0, int x2, int o, int h, int l, int c, Pen pen)
		{
		}

		public static void PaintCandleBox(Graphics g, int x1, int x0, int x2, int o, int h, int l, int c, object candle, Pen candleLine, Pen miniCandle, Pen miniCandleLine)
		{
		}

		public static void PaintCandleBoxShadow(Graphics g, bool up, int x1, int x0, int x2, int o, int h, int l, int c, object candle, Pen candleLine)
		{
		}
		public static void PaintCandleVolume(Graphics g, int x1, int x0, int x2, int o, int h, int l, int c, object brush, Pen linePen, int candleMinWidth, bool drawBounds)
		{
		}
	}

	public static class CandleChannels
	{
		public static double Open(CandleBar bar)
		{
			return 0;
		}

		public static double High(CandleBar bar)
		{
			return 0;
		}

		public static double Low(CandleBar bar)
		{
			return 0;
		}

		public static double Close(CandleBar bar)
		{
			return 0;
		}
	}

	public class ChartJunctionPlace
	{
		public int Pixel;

		public List<IChartJunctionObject> Objects;

		public ChartJunctionPlace()
		{
		}

		/// <summary>
		/// Objects is left null here, as in the parameterless constructor. Callers must create the
		/// list before adding junction objects.
		/// </summary>
		public ChartJunctionPlace(int pixel)
		{
			this.Pixel = pixel;
		}
	}
	
	public class ChartPanelDescriptionItem : Taggable
	{
		public string Text;
		public object Tag;

		internal Rectangle Rect;

		SizeF textSize
			;

		int? selectedObjectId
			;

		public int? SelectedObjectId
		{
			get
			{
				return null;
			}
			set { }
		}

		public ChartPanelDescriptionItem()
		{
		}

		public ChartPanelDescriptionItem(string text)
			: this()
		{
			this.Text = text;
		}

		public virtual bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop, Tags.ChartPanelDescriptionAppearanceTag appr)
		{
			return true;
		}

		public virtual SizeF Paint(Graphics g, ChartPanel pnl, int x, int y, Tags.ChartPanelDescriptionAppearanceTag appr)
		{
			return default(SizeF);
		}
	}

	public class ExceptionEventArgs : EventArgs
	{
		private readonly Exception exception;

		public Exception Exception
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// The exception is stored as given. A null argument is accepted and not replaced.
		/// </summary>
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

		/// <summary>
		/// Only the drawing flag is set; all four coordinates stay at 0.
		/// </summary>
		public ChartPatternLine(bool drawingMode)
		{
			this.DrawingMode = drawingMode;
		}

		/// <summary>
		/// Chains to the parameterless constructor, so DrawingMode stays false for lines built from
		/// coordinates.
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
