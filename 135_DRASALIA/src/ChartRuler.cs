using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ValbeZa.Helper;
using DRASALIA.Tags;
using ValbeZa.Plugins;

namespace DRASALIA
{
    public class ChartRuler : ChartTrendLine
    {
		[Flags]
		public enum DisplayInfo
		{
			None =		0x0,
			Absolute =	0x1,
			Bars =		0x2,
			Percent =	0x4,
			Amount =	0x8
		}
		public const DisplayInfo DefaultDisplayInfo = DisplayInfo.Absolute | DisplayInfo.Bars;

		#region Constructors

		public ChartRuler()
		{ }

		public ChartRuler(bool isDrawingMode) : base(isDrawingMode)
		{ }

		public ChartRuler(DateTime x1, double y1, DateTime x2, double y2) : base(x1, y1, x2, y2)
		{ }
        #endregion Constructors

        #region Paint

        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
			base.Paint(pnl, e);
			if (!IsVisible)
				return;

			Point p1 = Point.Round(P1(pnl));
			Point p2 = Point.Round(P2(pnl));

			e.Graphics.DrawLine(this.Pen				// rubberband line 2
						       , p1.X
						       , p1.Y
						       , p1.X + 20
						       , p1.Y);

			// The distances stand beside the second point.
			string text = CreateText(pnl.master, DefaultDisplayInfo);
			SizeF size = e.Graphics.MeasureString(text, Fonts.ChartFont);
			_textRect = new RectangleF(p2.X + 4, p2.Y - size.Height - 2, size.Width, size.Height);
			using (var brush = new SolidBrush(this.Pen.Color))
				e.Graphics.DrawString(text, Fonts.ChartFont, brush, _textRect.Location);
		}

		/// <summary>
		/// The bar index of a time on the chart.
		/// </summary>
		private static int Index(MarketChart mChart, DateTime time)
		{
			return (int)Math.Round(mChart.Projection.ValueForCoord(Geometry.GetDoubleXByDate(mChart, time)));
		}
        #endregion Paint

		private string CreateText(MarketChart mChart, DisplayInfo flags)
		{
			if (flags == DisplayInfo.None)
				return "";
			StringBuilder sb = new StringBuilder();
			bool separator = false;
			// Both distances are signed here and shown as absolute values. Bars excludes one
			// endpoint: indexes 10 and 15 give 4.
			int index1 = Index(mChart, X1), index2 = Index(mChart, X2);
			var vdist = this.Y2 - this.Y1;
			var bdist = System.Math.Floor(((decimal)(index2 - index1))) - 1;
			if (flags.HasFlag(DisplayInfo.Absolute))
			{
				sb.Append(string.Format("DELTA: {0}", System.Math.Abs(vdist)));
				separator = true;
				
			}
			if (flags.HasFlag(DisplayInfo.Bars))
			{
				if (separator)
					sb.Append(" - ");
				sb.Append(string.Format("BARS: {0}", System.Math.Abs(bdist)));
				separator = true;
			}
			if (flags.HasFlag(DisplayInfo.Percent))
			{
				// This divides by the first point's price; a zero Y gives infinity or NaN. Amount
				// is the same ratio scaled to 10000, as in basis points.
				var percent = System.Math.Round((this.Y2 - this.Y1) / this.Y1 * 100, 2);
				if (separator)
					sb.Append(" - ");
				sb.Append(string.Format("%: {0:n2}", percent));
				separator = true;
			}
			if (flags.HasFlag(DisplayInfo.Amount))
			{
				var amount = System.Math.Round((this.Y2 - this.Y1) / this.Y1 * 10000, 2);
				if (separator)
					sb.Append(" - ");
				sb.Append(string.Format("AMT: {0:n2}", amount));
				separator = true;
			}
#if UNRESOLVED_API
			// MarketChart.Bars.DaysPerBar (the days each bar spans) stands nowhere in this generation of the chart.
			// Weekdays are shown only when the second point is left of the first.
			if (this.Points[1].Index < this.Points[0].Index)
			{
				bool f = false;
				var tp = 0;
				while (!f)
				{
					// This walks back from the end of DaysPerBar to the last nonzero entry,
					// stopping once the whole list has been passed.
					if (--tp < -mChart.Bars.DaysPerBar.Count)
					{
						f = true;
						continue;
					}
					if (mChart.Bars.DaysPerBar[mChart.Bars.DaysPerBar.Count + tp] != 0)
						f = true;
				} // on monday - friday
				// The index span is adjusted by the position of that last nonzero entry.
				var wwwdist = this.Points[0].Index 
							- this.Points[1].Index 
							+ mChart.Bars.DaysPerBar.Count + tp+1;

				if (separator)
					sb.Append(" - ");
				sb.Append(string.Format("WEEKDAYS: {0}", System.Math.Abs(wwwdist)));
				separator = true;
			}
#endif
			return sb.ToString();
		}

		public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
		{
			return base.MouseTest(spnl, dpnl, x, y, mop);
		}

		protected override void OnTagAdded(Tag tag)
		{
			if (tag is TagDrawingProperties)
			{
				TagDrawingProperties properties = tag as TagDrawingProperties;

				if (properties.Pen != null)
				{
					this.Pen = properties.Pen;
				}
			}
		}

		private readonly StringBuilder stringBuilder = new StringBuilder();
		private RectangleF _textRect;
	}
}
