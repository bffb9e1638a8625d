/*
 * Groups a chart position bar's layout sizes, pens, brushes, font and untyped backgrounds and
 * buttons, with long, short and option variants, plus static default pens, P/L label strings and a
 * shared Default.
 */
using System.Drawing;
using ValbeZa.Helper;
using DRASALIA.Properties;

namespace DRASALIA.Tags
{
	public class TagChartPositionBarAppearance : Tag
	{
		/// <summary>
		/// The resource strings are read into this array once, when the type initializes, so later
		/// changes to what Resources returns do not reach it; the order is amount, percent, risk,
		/// ticks.
		/// </summary>
		public static string[] DefaultPositionPLs =
		{
			Resources.Str_Amount,
			Resources.Str_Percent,
			Resources.Str_Risk,
			Resources.Str_Ticks
		};

		/// <summary>
		/// If set to DefaultPositionPLs, both fields share one array, so editing an element through
		/// either changes both.
		/// </summary>
		public string[] PositionPLs;
		
		public int ButtonSize;
		public int LineLength;
		public int MinLineLength;
		public int PositionIdWidth;
		public int PositionSizeWidth;
		public int PositionPLWidth;
		public int BarHeight;

		public readonly int SharedImgSize;
		
		public object CloseButton;
		public object PropertiesButton;
		public object LongOrderBackground;
		public object LongOptionOrderBackground;
		public object ShortOrderBackground;
		public object ShortOptionOrderBackground;
		public object PLProfitBackground;
		public object PLLossBackground;

		public Pen LongOrderLine;
		public Pen ShortOrderLine;
		public Pen LongOptionOrderLine;
		public Pen ShortOptionOrderLine;

		public Brush Text;
		public Brush LongOrderText;
		public Brush ShortOrderText;
		public Brush PLProfitText;
		public Brush PLLossText;
		public readonly Brush PlOptionProfitText;
		public readonly Brush PlOptionLossText;

		public Brush LongPriceMarkerText;
		public Brush ShortPriceMarkerText;
		public Brush LongPriceMarkerBackground;
		public Brush ShortPriceMarkerBackground;
		public Brush LongOptionPriceMarkerBackground;
		public Brush ShortOptionPriceMarkerBackground;

		public Font Font;

		/// <summary>
		/// These defaults are static and not readonly, so reassigning one replaces it for every
		/// later reader; each is two pixels wide.
		/// </summary>
		public static Pen DefaultLongOrderLine = new Pen(DefaultColors.Green, 2);
		public static Pen DefaultShortOrderLine = new Pen(DefaultColors.Red, 2);
		public static Pen DefaultLongOptionOrderLine = new Pen(Color.DarkCyan, 2);
		public static Pen DefaultShortOptionOrderLine = new Pen(Color.DeepPink, 2);
		public static TagChartPositionBarAppearance Default = new TagChartPositionBarAppearance();

		public Pen GetOutlinePen(ChartPanel pnl)
		{
			return null;
		}

		public Pen GetPriceMarkerLinePen(ChartPanel pnl)
		{
			return null;
		}
	}
}
