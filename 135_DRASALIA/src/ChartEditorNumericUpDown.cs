namespace DRASALIA
{
	public partial class ChartEditorNumericUpDown : ValbeZa.Controls.AlroniaNumericUpDown, IChartHelperControl
	{
		/// <summary>
		/// Panel and object whose numeric setting this spinner edits.
		/// </summary>
		private ChartPanel panel;

		private IChartPanelObject panelObject;

		string IChartHelperControl.Text
		{
			get
			{ 
				return null;
			}
		}

		public ChartPanel Panel
		{
			get
			{ 
				return null;
			}

			set
			{
			}
		}

		public IChartPanelObject PanelObject
		{
			get
			{ 
				return null;
			}

			set
			{
			}
		}

		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
		}

		protected override void OnLeave(System.EventArgs e)
		{
		}

		protected override void OnMouseLeave(System.EventArgs e)
		{
		}

		/// <summary>
		/// Ends editing by keeping the value; LeaveCancel ends it by discarding the value.
		/// </summary>
		public void LeaveOK()
		{
		}

		public void LeaveCancel()
		{
		}

		public ChartEditorNumericUpDown()
		{
		}
	}
}
