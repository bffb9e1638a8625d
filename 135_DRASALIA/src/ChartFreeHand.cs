namespace DRASALIA
{
	/// <summary>
	/// Freehand stroke kept as chart-coordinate points, so it follows the chart when it is scrolled
	/// or zoomed.
	/// </summary>
	public class ChartFreeHand : Taggable, IChartDrawing, IChartPanelObject, IChartObjectsNotifyReceiver, System.IDisposable
	{
		private Tags.TagDrawingProperties drawingParameterTag;

		private ProjectionRectangle projectionRectangle_Canvas;

		/// <summary>
		/// Source points in chart coordinates; the canvas and drawing point arrays are derived from
		/// these.
		/// </summary>
		private readonly System.Collections.Generic.List<ProjectionPoint> points_;

		/// <summary>
		/// Cached pixel positions of points_, with their bounding box in canvasRectangle_.
		/// </summary>
		private System.Drawing.Point[] canvasPoints_;

		private System.Drawing.Rectangle canvasRectangle_;

		/// <summary>
		/// Owned by this object and released in Dispose.
		/// </summary>
		private System.Drawing.Pen drawingPen_;

		/// <summary>
		/// Copy of the points used while painting, bounded by drawingRectangle_.
		/// </summary>
		private System.Drawing.Point[] drawingPoints_;

		private System.Drawing.Rectangle drawingRectangle_;

		/// <summary>
		/// Set once the stroke is finished; no more points are added after that.
		/// </summary>
		private bool isClosed_;

		private string id_;

		private bool isDrawingMode_;

		private bool isVisible_;

		public ChartFreeHand()
		{
		}

		public ChartFreeHand(System.Collections.Generic.IEnumerable<ProjectionPoint> points)
		{
		}

		public System.Collections.Generic.IEnumerable<ProjectionPoint> Points
		{
			get
			{
				return null;
			}
		}

		public System.Type ObjectType
		{
			get
			{ 
				return null;
			}
		}

		public void Paint(ChartPanel pnl, System.Windows.Forms.PaintEventArgs e)
		{
		}

		public bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
		{
			return true;
		}

		protected void FinishDrawing(ChartPanel panel, bool restoreCursor)
		{
		}

		protected void Leave(ChartPanel panel, bool restoreCursor)
		{
		}

		public void OnSelect(bool selected, ChartPanel pnl)
		{
		}

		public ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
		{
			return null;
		}

		/// <summary>
		/// Maps points_ to panel pixels and returns their bounding box in rect.
		/// </summary>
		private System.Drawing.Point[] ToCanvasPoints(MarketChart mc, ChartPanel panel, out System.Drawing.Rectangle rect)
		{
			rect = default(System.Drawing.Rectangle);
			return null;
		}

		private void UpdateDrawingPoints()
		{
		}

		private void AddPoint(ProjectionPoint touch)
		{
		}

		private void PerformMouseAction(ChartPanel dpnl, int x, double y, MouseOperation mop)
		{
		}

		private void DrawPoints(System.Drawing.Graphics g, System.Drawing.Rectangle r, System.Drawing.Pen p)
		{
		}

		private void DrawPoint(System.Drawing.Graphics g, System.Drawing.Brush brush, System.Drawing.Point point)
		{
		}

		private bool Touches(ChartPanel dpnl, int x, int y)
		{
			return true;
		}

		/// <summary>
		/// Hit test of one stroke segment from A to B against the point (X, Y).
		/// </summary>
		private bool LinesCross(System.Drawing.Point A, System.Drawing.Point B, int X, int Y)
		{
			return true;
		}

		public void Sync(IChartPanelObject sourceObject)
		{
		}

		public string Id
		{
			get
			{ 
				return null;
			}

			set
			{
			}
		}

		public Tags.Tag PropertiesTag
		{
			get
			{ 
				return null;
			}
		}

		public System.Drawing.Rectangle GetDrawingSize(ChartPanel panel)
		{
			return System.Drawing.Rectangle.Empty;
		}

		protected override void OnTagAdded(Tags.Tag tag)
		{
		}

		public bool IsDrawingMode
		{
			get
			{ 
				return true;
			}

			private set
			{
			}
		}

		public bool IsVisible
		{
			get
			{ 
				return true;
			}

			set
			{
			}
		}

		/// <summary>
		/// Called when the panel adds this object; OnRemoved is its counterpart.
		/// </summary>
		void IChartObjectsNotifyReceiver.OnAdded(ChartPanel panel)
		{
		}

		void IChartObjectsNotifyReceiver.OnRemoved(ChartPanel panel)
		{
		}

		public void Dispose()
		{
		}
	}
}
