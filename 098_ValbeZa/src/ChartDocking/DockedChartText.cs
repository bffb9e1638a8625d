namespace ChartDocking
{
	/// <summary>
	/// Text label docked to a chart panel; members here return defaults and setters keep nothing.
	/// </summary>
	internal class DockedChartText : DRASALIA.ChartDockObject
	{
		/// <summary>
		/// Always reads as the default dock position; assigned values are discarded.
		/// </summary>
		public override DRASALIA.DockPosition DockPosition
		{
			get
			{
				return default;
			}
			set
			{
			}
		}

		public DockedChartText()
		{
		}

		public DockedChartText(string text, ValbeZa.Plugins.TextPosition position)
		{
		}

		/// <summary>
		/// Returns the padding field, which SetPadding never assigns, so it stays the default.
		/// </summary>
		public System.Windows.Forms.Padding GetPadding()
		{
			return this.padding;
		}

		public void SetPadding(System.Windows.Forms.Padding value)
		{
		}

		/// <summary>
		/// Rotation always reads as zero.
		/// </summary>
		public float GetRotation()
		{
			return 0;
		}

		private void SetRotation(float value)
		{
		}

		public override void Paint(DRASALIA.ChartPanel panel, System.Windows.Forms.PaintEventArgs e)
		{
		}

		/// <summary>
		/// Never reports a hit, so the label takes no mouse operations.
		/// </summary>
		public override bool MouseTest(DRASALIA.ChartPanel panel, DRASALIA.ChartPanel sourcePanel, int x, int y, DRASALIA.MouseOperation operation)
		{
			return false;
		}

		public override DRASALIA.ProjectionRectangle GetBounds(DRASALIA.ChartPanel panel, bool extended = false)
		{
			return default;
		}

		public override void Sync(DRASALIA.IChartPanelObject source)
		{
		}

		private static DRASALIA.DockPosition ToDockPosition(ValbeZa.Plugins.TextPosition position)
		{
			return default;
		}

		private static ValbeZa.Plugins.TextPosition ToTextPosition(DRASALIA.DockPosition position)
		{
			return default;
		}

		private System.Windows.Forms.Padding padding;

		public ValbeZa.Plugins.TextPosition Position;

		public string Text;

		private float rotation;
	}
}
