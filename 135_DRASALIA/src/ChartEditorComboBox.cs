namespace DRASALIA
{
	public partial class ChartEditorComboBox : ValbeZa.Controls.AlroniaComboBox, IChartHelperControl
	{
		/// <summary>
		/// Panel and object being edited; both are needed to apply a change.
		/// </summary>
		private ChartPanel panel;

		private IChartPanelObject panelObject;

		/// <summary>
		/// Raised when the user picks a new value from the list.
		/// </summary>
		public ChangeDelegate Change;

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

		protected override void OnGotFocus(System.EventArgs e)
		{
		}

		protected override void OnSelectedIndexChanged()
		{
		}

		/// <summary>
		/// LeaveOK keeps the edited value and LeaveCancel discards it; key and focus handlers route
		/// to these two.
		/// </summary>
		public void LeaveOK()
		{
		}

		public void LeaveCancel()
		{
		}

		public ChartEditorComboBox()
		{
		}

		string IChartHelperControl.Text
		{
			get
			{ 
				return null;
			}
		}
	}
}
