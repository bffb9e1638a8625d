using System;
using System.Drawing;
using System.Windows.Forms;
using DRASALIA.Tags;
using ValbeZa.Helper;

namespace DRASALIA
{
	/// <summary>
	/// Quadrant lines over the bars between two times: from the highest high H to the lowest low L, lines at H,
	/// at three quarters, half and a quarter of the way down, and at L, from the first time to the second.
	/// </summary>
	public class ChartQuadrantLines : ChartErrorChannel
	{
		public ChartQuadrantLines() : base(false, null)
		{
		}

		public ChartQuadrantLines(bool isDrawingMode) : base(isDrawingMode, null)
		{
		}

		public override System.Collections.Generic.IList<double[]> GetLines(DataChart data)
		{
			double high = double.MinValue, low = double.MaxValue;
			foreach (CandleBar bar in BarsBetween(data))
			{
				high = Math.Max(high, bar.High);
				low = Math.Min(low, bar.Low);
			}
			var lines = new System.Collections.Generic.List<double[]>();
			for (int quarter = 0; high >= low && quarter <= 4; quarter++)
				lines.Add(new[] { high - (high - low) * quarter / 4, high - (high - low) * quarter / 4 });
			return lines;
		}

#if UNRESOLVED_API
		// Written against the points and lines of another generation of the channel (Points["A"], Lines["MAIN_TOP"],
		// ChartPoint, TraderReferenceCanvas, Extend, EntirePanel); GetLines above gives the quadrant lines.
		public override void Update()
		{
			Lines.Clear();
			// At least all point names but one are needed; line construction below reads A, B, C
			// and D.
			if( Points.Count >= PointNames.Length - 1 )
			{
				if( IsSelected )
				{
					DrawingLine hl1 = new DrawingLine( ((ChartPoint)Points["A"]), ((ChartPoint)Points["D"]) );
					hl1.DisplayDate = true;
					hl1.ShowDateInformation = false;
					hl1.Color = this.Color;
					Lines.Add("A-D", hl1);
				}
				else
					Lines.Add("A-D", new DrawingLine(((ChartPoint)Points["A"]), ((ChartPoint)Points["D"])));
				if( IsSelected )
				{
					DrawingLine hl2 = new DrawingLine( ((ChartPoint)Points["A"]), ((ChartPoint)Points["B"]) );
					hl2.DisplayDate = true;
					hl2.ShowDateInformation = false;
					hl2.Color = this.Color;
					Lines.Add("A-B", hl2);
				}
				else
					Lines.Add("A-B", new DrawingLine(((ChartPoint)Points["A"]), ((ChartPoint)Points["B"])));
				if( IsSelected )
				{
					DrawingLine hl3 = new DrawingLine( ((ChartPoint)Points["B"]), ((ChartPoint)Points["C"]) );
					hl3.DisplayDate = true;
					hl3.ShowDateInformation = false;
					hl3.Color = this.Color;
					Lines.Add("B-C", hl3);
				}
				else
					Lines.Add("B-C", new DrawingLine(((ChartPoint)Points["B"]), ((ChartPoint)Points["C"])));

				if( Extend )
				{
					var pA = Point.Empty;
					var pB = Point.Empty;
					var pC = Point.Empty;
					var pD = Point.Empty;

					if( EntirePanel )
					{
						AdjustDrawing();
						pA = TraderReferenceRectangle.ClipRectangle( ((ChartPoint)Points["A"]).ToFloatPoint() ).Location;
						pB = TraderReferenceRectangle.ClipRectangle( ((ChartPoint)Points["B"]).ToFloatPoint() ).Location;
						pC = TraderReferenceRectangle.ClipRectangle( ((ChartPoint)Points["C"]).ToFloatPoint() ).Location;
						pD = TraderReferenceRectangle.ClipRectangle( ((ChartPoint)Points["D"]).ToFloatPoint() ).Location;
					}
					else
					{
						AdjustDrawing();
						pA = ((ChartPoint)Points["A"]).ToPoint();
						pB = ((ChartPoint)Points["B"]).ToPoint();
						pC = ((ChartPoint)Points["C"]).ToPoint();
						pD = ((ChartPoint)Points["D"]).ToPoint();
					}

					if( ((ChartPoint)Points["A"]).Location != ((ChartPoint)Points["D"]).Location ) // Horizontal lines
					{
						if( pD.X != pA.X )
						{
							DrawingLine line1;

							Point startPoint = pA;

							if( EntirePanel )
							{
								startPoint.X = TraderReferenceRectangle.X;
							}
							else
							{
								startPoint.X = TraderReferenceCanvas.LeftMargin;
							}

							// The extension runs at the mid height of A and D, out to the nearer
							// of the two x positions, from the left edge of the panel or canvas.
							startPoint.Y = (pD.Y + startPoint.Y) / 2;
							if( pA.X < pD.X )
								line1 = new DrawingLine(startPoint, new ProjectionPoint(pA.X, (pD.Y + pA.Y) / 2, this.TraderReferenceChart, this.TraderReferenceInstrument));
							else
								line1 = new DrawingLine(startPoint, new ProjectionPoint(pD.X, (pD.Y + pA.Y) / 2, this.TraderReferenceChart, this.TraderReferenceInstrument));
							line1.Color = Color.Red;
							line1.DrawDot = false;
							line1.DrawClickableRectangle = false;
							line1.CanSelect = false;
							Lines.Add("A-D_Extend", line1);
						}
					}

					if( Points["B"].Location != Points["C"].Location ) // Horizontal lines
					{
						if( pC.X != pB.X )
						{
							DrawingLine line2;

							Point startPoint = pB;

							if( EntirePanel )
							{
								startPoint.X = TraderReferenceRectangle.X;
							}
							else
							{
								startPoint.X = TraderReferenceCanvas.LeftMargin;
							}

							startPoint.Y = (pC.Y + startPoint.Y) / 2;
							if( pB.X < pC.X )
								line2 = new DrawingLine(startPoint, new ProjectionPoint(pB.X, (pB.Y + pC.Y) / 2, this.TraderReferenceChart, this.TraderReferenceInstrument));
							else
								line2 = new DrawingLine(startPoint, new ProjectionPoint(pC.X, (pB.Y + pC.Y) / 2, this.TraderReferenceChart, this.TraderReferenceInstrument));
							line2.Color = Color.Red;
							line2.DrawDot = false;
							line2.DrawClickableRectangle = false;
							line2.CanSelect = false;
							Lines.Add("B-C_Extend", line2);
						}
					}
				}
			}

			if( Points.Count >= PointNames.Length - 1 )
			{
				// This repeats the point-count check above, so bar counting runs even when Extend
				// is off.
				CalculateLines(this.TraderReferenceCanvas); // calculate lines and bars count
			}
		}

		protected override void CalculateLines(ChartPanel pnl)
		{
			SelectBarCount = 0;
			HorizontalLine top = Lines["MAIN_TOP"] as HorizontalLine;
			HorizontalLine center = Lines["MAIN_CENTER"] as HorizontalLine;
			HorizontalLine bottom = Lines["MAIN_BOTTOM"] as HorizontalLine;

			// The offset widens the bound past B; the exact rule lives in CalculateSelectedBound.
			int indexOffset = CalculateSelectedBound(Points["A"].Index, Points["B"].Index);

			for( int index = Points["A"].Index; index <= pnl.LastBarVisible; index++ )
			{
				// Only even bar indexes are counted. For example, bars 3 to 10 give SelectBarCount
				// 4, yet UpdateLines still runs for every bar.
				if( index % 2 == 0 )
				{
					SelectBarCount += 1;
				}
				UpdateLines(index, Points["B"].Index + indexOffset, pnl, top, center, bottom);
			}
		}
#endif
	}
}
