/*
 * Draws a text label in a chart panel's plot area at one of six text positions, and reports that
 * spot to the docking layer as a DockPosition. Paint measures the text and adds the padding. It
 * then places the box, stores it in Bounds, and draws the fill, outline and text. MouseTest reads
 * that stored box, so hit testing follows the most recent paint. GetBounds returns null, and Sync
 * copies only text and position from another label.
 */
namespace ChartDocking
{
	/// <summary>
	/// Text label docked to a chart panel at one of the text positions (a corner, the bottom centre or the centre),
	/// painted with the panel's text appearance tag.
	/// </summary>
	internal class DockedChartText : DRASALIA.ChartDockObject
	{
		/// <summary>
		/// The dock position of the label's text position.
		/// </summary>
		public override DRASALIA.DockPosition DockPosition
		{
			get
			{
				// The six text positions and the six dock positions map one to one. Center, and
				// any value not named in the switch, comes out as Center.
				return ToDockPosition(this.Position);
			}
			set
			{
				// Assigning a dock position rewrites Position, so the next Paint places the label
				// at the matching corner or centre.
				this.Position = ToTextPosition(value);
			}
		}

		public DockedChartText()
		{
		}

		/// <summary>
		/// Padding starts as the default Padding, which is zero on every side, until SetPadding is
		/// called.
		/// </summary>
		public DockedChartText(string text, ValbeZa.Plugins.TextPosition position)
		{
			this.Text = text;
			this.Position = position;
		}

		public System.Windows.Forms.Padding GetPadding()
		{
			return this.padding;
		}

		public void SetPadding(System.Windows.Forms.Padding value)
		{
			this.padding = value;
		}

		public float GetRotation()
		{
			return this.rotation;
		}

		private void SetRotation(float value)
		{
			this.rotation = value;
		}

		public override void Paint(DRASALIA.ChartPanel panel, System.Windows.Forms.PaintEventArgs e)
		{
			// An empty label returns before Bounds is updated, so MouseTest keeps testing the box
			// from the last painted text.
			if (string.IsNullOrEmpty(this.Text))
				return;
			// Each missing piece falls back separately: no tag gives the default appearance, no
			// font gives the chart font, and no text brush gives black.
			var appearance = GetTag<DRASALIA.Tags.TagTextAppearance>() ?? DRASALIA.Tags.TagTextAppearance.Default;
			var font = appearance.Font ?? DRASALIA.Fonts.ChartFont;
			var size = System.Drawing.Size.Ceiling(e.Graphics.MeasureString(this.Text, font));
			// The box grows by both horizontal and both vertical paddings. For example, text
			// measured at 60x15 with padding 2 on every side gives a 64x19 box.
			size = new System.Drawing.Size(size.Width + padding.Horizontal, size.Height + padding.Vertical);
			// The label stands in the panel's plot area, at the corner or centre of its position.
			int left = panel.master.LeftMargin, top = panel.AbsoluteTop, right = left + panel.Width, bottom = top + panel.AbsoluteHeight;
			// Left positions align to the plot's left edge and right positions end at its right
			// edge. Any other position is centred. With left 50 and width 400, a 64-wide box sits
			// at x 386 for TopRight and at x (50+450-64)/2 = 218 for BottomCenter.
			int x = Position == ValbeZa.Plugins.TextPosition.TopLeft || Position == ValbeZa.Plugins.TextPosition.BottomLeft ? left
				: Position == ValbeZa.Plugins.TextPosition.TopRight || Position == ValbeZa.Plugins.TextPosition.BottomRight ? right - size.Width
				: (left + right - size.Width) / 2;
			// Only TopLeft and TopRight sit at the top and only Center is vertically centred.
			// Every other position, BottomCenter included, ends at the panel's bottom.
			int y = Position == ValbeZa.Plugins.TextPosition.TopLeft || Position == ValbeZa.Plugins.TextPosition.TopRight ? top
				: Position == ValbeZa.Plugins.TextPosition.Center ? (top + bottom - size.Height) / 2
				: bottom - size.Height;
			this.Bounds = new System.Drawing.Rectangle(x, y, size.Width, size.Height);
			// The fill is drawn first and the outline after it, so the text drawn last sits on top
			// of both.
			if (appearance.Fill != null)
				e.Graphics.FillRectangle(appearance.Fill, this.Bounds);
			if (appearance.Outline != null)
				e.Graphics.DrawRectangle(appearance.Outline, this.Bounds);
			// The text is inset by the left and top padding, so the padding surrounds it inside
			// Bounds.
			e.Graphics.DrawString(this.Text, font, appearance.Text ?? System.Drawing.Brushes.Black, x + padding.Left, y + padding.Top);
		}

		public override bool MouseTest(DRASALIA.ChartPanel panel, DRASALIA.ChartPanel sourcePanel, int x, int y, DRASALIA.MouseOperation operation)
		{
			// This tests against the rectangle stored by Paint; the panels and the operation do
			// not affect the result.
			return this.Bounds.Contains(x, y);
		}

		/// <summary>
		/// A label docked to the panel does not stretch its price scale.
		/// </summary>
		public override DRASALIA.ProjectionRectangle GetBounds(DRASALIA.ChartPanel panel, bool extended = false)
		{
			return null;
		}

		public override void Sync(DRASALIA.IChartPanelObject source)
		{
			var text = source as DockedChartText;
			// A source that is not a DockedChartText leaves this label unchanged.
			if (text == null)
				return;
			this.Text = text.Text;
			this.Position = text.Position;
		}

		private static DRASALIA.DockPosition ToDockPosition(ValbeZa.Plugins.TextPosition position)
		{
			switch (position)
			{
				case ValbeZa.Plugins.TextPosition.BottomLeft: return DRASALIA.DockPosition.BottomLeft;
				case ValbeZa.Plugins.TextPosition.BottomRight: return DRASALIA.DockPosition.BottomRight;
				case ValbeZa.Plugins.TextPosition.BottomCenter: return DRASALIA.DockPosition.BottomCenter;
				case ValbeZa.Plugins.TextPosition.TopLeft: return DRASALIA.DockPosition.TopLeft;
				case ValbeZa.Plugins.TextPosition.TopRight: return DRASALIA.DockPosition.TopRight;
				default: return DRASALIA.DockPosition.Center;
			}
		}

		private static ValbeZa.Plugins.TextPosition ToTextPosition(DRASALIA.DockPosition position)
		{
			switch (position)
			{
				case DRASALIA.DockPosition.BottomLeft: return ValbeZa.Plugins.TextPosition.BottomLeft;
				case DRASALIA.DockPosition.BottomRight: return ValbeZa.Plugins.TextPosition.BottomRight;
				case DRASALIA.DockPosition.BottomCenter: return ValbeZa.Plugins.TextPosition.BottomCenter;
				case DRASALIA.DockPosition.TopLeft: return ValbeZa.Plugins.TextPosition.TopLeft;
				case DRASALIA.DockPosition.TopRight: return ValbeZa.Plugins.TextPosition.TopRight;
				default: return ValbeZa.Plugins.TextPosition.Center;
			}
		}

		/// <summary>
		/// This is only reached through GetPadding and SetPadding, and it is read by Paint when
		/// sizing and insetting the text.
		/// </summary>
		private System.Windows.Forms.Padding padding;

		/// <summary>
		/// Paint reads this for layout, and the DockPosition property converts to and from it.
		/// </summary>
		public ValbeZa.Plugins.TextPosition Position;

		public string Text;

		private float rotation;
	}
}
