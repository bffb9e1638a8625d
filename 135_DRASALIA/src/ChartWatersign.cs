/*
 * Draws an image centred horizontally on a chart panel, sized and offset as fractions of the
 * panel, and claims mouse events the mouse helper maps to it. Sync copies the image and layout
 * settings from another instance.
 */
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace DRASALIA
{
	public sealed class ChartWatersign : ChartDockObject
	{
		public Image Watersign;
		public double HeighRatio = 1;
		public double WidthRatio = 1;
		public Size MinSize = new Size(500, 500);
		public bool IgnoreDockPoint = true;
		public double TopRatio = 0;
		private Rectangle _watersignRectangle;
		private string _tooltipText;
		private bool _showInLine;

		#region Properties

		public string ToolTipText
		{
			get { return _tooltipText; }
			set { _tooltipText = value; }
		}

		public bool ShowInLine { get { return _showInLine; } set { _showInLine = value; } }
		#endregion

		public ChartWatersign()
		{
		}

		public override void Paint(ChartPanel pnl, PaintEventArgs e)
		{
			if (Watersign == null)
				return;
			var width = (int) (pnl.Width * WidthRatio);
			var height = (int) (pnl.Height * HeighRatio);
			// Recomputed on every paint so it follows panel resizes. Example: width 800 and
			// WidthRatio 0.5 give width 400 and left edge 200; TopRatio 0.1 on height 600 puts the
			// top at 60.
			_watersignRectangle = new Rectangle((pnl.Width - width) / 2, (int) (pnl.Height * TopRatio), width, height);
			e.Graphics.DrawImage(Watersign, _watersignRectangle);
		}

		public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
		{
			var mt = MouseHelper.GetMouseModeTest(this, spnl, dpnl, x, y, mop);

			// Index -1 means no hit on this object, so the event is left for others.
			if (mt.RectangleIndex == -1)
				return false;

			mt.Handled = true;

			return true;
		}

		public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
		{
			return null;
		}

		public override void Sync(IChartPanelObject sourceObject)
		{
			// The cast throws if the source is another type; ToolTipText and ShowInLine are not
			// copied.
			var o = (ChartWatersign)sourceObject;
			Watersign = o.Watersign;
			HeighRatio = o.HeighRatio;
			WidthRatio = o.WidthRatio;
			MinSize = o.MinSize;
			IgnoreDockPoint = o.IgnoreDockPoint;
			TopRatio = o.TopRatio;
		}
	}
}
