/*
 * Holds the tag drawing styles for buy and sell marks on a chart. They are built once in a static
 * constructor and shared by every instance.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using ValbeZa.ChartManager;

namespace ChartTagStyles
{
	/// <summary>
	/// Helper-Class for define Tags in MarketChart
	/// </summary>
	internal sealed class TagStyleCatalog
	{
		private static readonly DRASALIA.Tags.TagDrawingProperties buyTagStyle;
		private static readonly DRASALIA.Tags.TagDrawingProperties sellTagStyle;
		private static readonly DRASALIA.Tags.TagDrawingProperties buyFillStyle;
		private static readonly DRASALIA.Tags.TagDrawingProperties sellFillStyle;

		private readonly CtlChart chart;

		static TagStyleCatalog()
		{
			// Buy and sell tags differ only by pen colour: each uses a dotted pen two units wide,
			// in lime or red, paired with the stock black brush.
			buyTagStyle = new DRASALIA.Tags.TagDrawingProperties(new Pen(Color.Lime, 2f) {DashStyle = DashStyle.Dot}, Brushes.Black);
			sellTagStyle = new DRASALIA.Tags.TagDrawingProperties(new Pen(Color.Red, 2f) {DashStyle = DashStyle.Dot}, Brushes.Black);
			// Fill styles use alpha 100 of 255, so the lime or red fill is about 39 percent opaque
			// and the bars beneath stay visible. The outline is the stock black pen.
			buyFillStyle = new DRASALIA.Tags.TagDrawingProperties(Pens.Black, new SolidBrush(Color.FromArgb(100, Color.Lime)));
			sellFillStyle = new DRASALIA.Tags.TagDrawingProperties(Pens.Black, new SolidBrush(Color.FromArgb(100, Color.Red)));
		}

		public TagStyleCatalog(CtlChart chart)
		{
		}

		internal DRASALIA.Tags.TagDrawingProperties BuyTagStyle()
		{
			return null;
		}

		internal DRASALIA.Tags.TagDrawingProperties SellTagStyle()
		{
			return null;
		}

		internal DRASALIA.Tags.TagDrawingProperties BuyFillStyle()
		{
			return null;
		}

		internal DRASALIA.Tags.TagDrawingProperties SellFillStyle()
		{
			return null;
		}

		internal TagChartContrastTextAppearance ContrastTextAppearance()
		{
			return null;
		}

		internal DRASALIA.Tags.Tag CurrentTag()
		{
			return null;
		}
	}
}
