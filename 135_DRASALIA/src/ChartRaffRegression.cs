using System;
using System.Drawing;
using System.Windows.Forms;
using DRASALIA.Tags;

namespace DRASALIA
{
	/// <summary>
	/// The Raff regression channel: the regression line of the closes between the two times, and two lines
	/// parallel to it, as far above and below as the bar furthest from it.
	/// </summary>
	public class ChartRaffRegression : ChartErrorChannel
	{
		public ChartRaffRegression() : base(false, null)
		{
		}

		public ChartRaffRegression(bool isDrawingMode) : base(isDrawingMode, null)
		{
		}

		protected override void MainLine(System.Collections.Generic.List<CandleBar> bars, out double y1, out double y2)
		{
			// Least squares of the closes over the position between the two times.
			double n = bars.Count, sx = 0, sy = 0, sxx = 0, sxy = 0;
			foreach (CandleBar bar in bars)
			{
				double x = At(bar.Date);
				sx += x; sy += bar.Close; sxx += x * x; sxy += x * bar.Close;
			}
			double d = n * sxx - sx * sx;
			double slope = d == 0 ? 0 : (n * sxy - sx * sy) / d;
			y1 = n == 0 ? Y1 : (sy - slope * sx) / n;
			y2 = y1 + slope;
		}

		public override System.Collections.Generic.IList<double[]> GetLines(DataChart data)
		{
			var lines = base.GetLines(data);
			double y1 = lines[0][0], y2 = lines[0][1], width = Math.Max(Y1h - y1, y1 - Y1l);
			lines[1] = new[] { y1 + width, y2 + width };
			lines[2] = new[] { y1 - width, y2 - width };
			return lines;
		}
		protected override bool CanDragAdditionalLines
		{
			get { return true; }
		}

#if UNRESOLVED_API
		// Written against the points and lines of another generation of the channel (Points["A"], ChartPoint,
		// DrawingLine over chart points, ErrorStyle, PanelPointF); GetLines above gives the channel's lines.
		public override void Update()
		{
			// The style is forced on every update, so any other error style set on this object is
			// overwritten.
			this.ErrorStyle = Tags.TagIdentifierErrorChannelStyle.LinRegMaxDeviation;

			Lines.Clear();

			// A-B is added from two points on, while the channel lines wait for the larger count
			// below.
			if( Points.Count >= 2 )
			{
				if( IsSelected )
				{
					DrawingLine hl = new DrawingLine( ((ChartPoint)Points["A"]), ((ChartPoint)Points["B"]) );
					hl.DisplayDate = true;
					hl.ShowDateInformation = false;
					hl.Color = this.Color;
					Lines.Add("A-B", hl);
				}
				else
					Lines.Add("A-B", new DrawingLine(((ChartPoint)Points["A"]), ((ChartPoint)Points["B"])));
			}

			if( Points.Count >= PointNames.Length - 1 )
			{
				CalculateLines(this.TraderReferenceCanvas); // calculate lines and bars count
			}
		}

		public override Rectangle GetDrawingSize(ChartPanel panel)
		{
			RectangleF rect = RectangleF.Empty;
			foreach( ChartPoint drawPoint in Points.Values )
			{
				PointF point = drawPoint.PanelPointF(panel);
				// Each point adds a 3x3 box centred on it so that handles stay inside the bounds.
				if( rect.IsEmpty )
					rect = new RectangleF( point.X - 1, point.Y - 1, 3, 3 );
				else
					rect = RectangleF.Union( rect, new RectangleF( point.X - 1, point.Y - 1, 3, 3 ) );
			}
			foreach( DrawingLine line in Lines.Values )
			{
				PointF start = line.StartProjPoint.TransformToRelative(panel).ToPointF();
				PointF end = line.EndProjPoint.TransformToRelative(panel).ToPointF();
				rect = RectangleF.Union( rect, new RectangleF( start.X - 1, start.Y - 1, 3, 3 ) );
				rect = RectangleF.Union( rect, new RectangleF( end.X - 1, end.Y - 1, 3, 3 ) );
			}
			// Casting truncates the fractions, so the result can be up to one pixel smaller than
			// the float rectangle.
			return new Rectangle( (int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height );
		}
#endif
	}
}
