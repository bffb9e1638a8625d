/*
 * A number box that edits a chart value in place: Enter or leaving focus keeps the current value,
 * Escape puts back the value kept last, and both end by releasing the chart master's modal hold if
 * this control has it.
 */
namespace DRASALIA
{
	public partial class ChartEditorNumericUpDown : ValbeZa.Controls.AlroniaNumericUpDown, IChartHelperControl
	{
		private ChartPanel panel;

		private IChartPanelObject panelObject;

		/// <summary>
		/// The value last kept, which LeaveCancel brings back.
		/// </summary>
		private decimal? keptValue;

		string IChartHelperControl.Text
		{
			get
			{ 
				return Value.ToString();
			}
		}

		public ChartPanel Panel
		{
			get
			{ 
				return panel;
			}

			set
			{
				panel = value;
			}
		}

		public IChartPanelObject PanelObject
		{
			get
			{ 
				return panelObject;
			}

			set
			{
				panelObject = value;
			}
		}

		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == System.Windows.Forms.Keys.Enter)
				LeaveOK();
			else if (e.KeyCode == System.Windows.Forms.Keys.Escape)
				LeaveCancel();
		}

		protected override void OnLeave(System.EventArgs e)
		{
			base.OnLeave(e);
			// Leaving focus always counts as accepting the value, never as cancelling.
			LeaveOK();
		}

		protected override void OnMouseLeave(System.EventArgs e)
		{
			base.OnMouseLeave(e);
		}

		public void LeaveOK()
		{
			keptValue = Value;
			EndEditing();
		}

		public void LeaveCancel()
		{
			// Before the first keep nothing is stored, so Escape leaves the value as it is; a kept
			// value now outside Minimum..Maximum is not restored either.
			if (keptValue.HasValue && keptValue.Value >= Minimum && keptValue.Value <= Maximum)
				Value = keptValue.Value;
			EndEditing();
		}

		private void EndEditing()
		{
			if (IsModal && panel?.master != null && panel.master.modalControl == this)
				panel.master.SetModal(null);
			IsModal = false;
		}

		public ChartEditorNumericUpDown()
		{
		}
	}
}
