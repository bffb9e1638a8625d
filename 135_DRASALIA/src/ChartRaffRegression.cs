using System.Drawing;
using System.Windows.Forms;
using DRASALIA.Tags;

namespace DRASALIA
{
	public class ChartRaffRegression : ChartErrorChannel
	{
		protected override bool CanDragAdditionalLines
		{
			get { return true; }
		}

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
	}
}
