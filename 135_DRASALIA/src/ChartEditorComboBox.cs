/*
 * A combo box that edits a chart value in place. Taking focus records the current item and makes
 * this control the chart master's modal control. Enter, or leaving focus while modal, keeps the
 * choice, while Escape brings back the recorded item. Each picked item goes at once to Change
 * along with the panel.
 */
namespace DRASALIA
{
	public partial class ChartEditorComboBox : ValbeZa.Controls.AlroniaComboBox, IChartHelperControl
	{
		private ChartPanel panel;

		private IChartPanelObject panelObject;

		public ChangeDelegate Change;

		/// <summary>
		/// The item selected when the editing began, which LeaveCancel brings back.
		/// </summary>
		private int keptIndex = -1;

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
			if (IsModal)
				LeaveOK();
		}

		protected override void OnMouseLeave(System.EventArgs e)
		{
			base.OnMouseLeave(e);
		}

		/// <summary>
		/// Editing begins: the chart holds the editor as its modal control.
		/// </summary>
		protected override void OnGotFocus(System.EventArgs e)
		{
			base.OnGotFocus(e);
			keptIndex = SelectedIndex;
			if (panel?.master != null)
			{
				panel.master.SetModal(this);
				IsModal = true;
			}
		}

		protected override void OnSelectedIndexChanged()
		{
			base.OnSelectedIndexChanged();
			// Index -1 (no item) is not reported, so Change only gets an item from the list.
			if (SelectedIndex >= 0)
				Change?.Invoke(panel, SelectedItem);
		}

		public void LeaveOK()
		{
			keptIndex = SelectedIndex;
			EndEditing();
		}

		public void LeaveCancel()
		{
			// Only an index still in the list and different from the current one is restored; the
			// assignment raises the selection change, so Change hears the restored item too.
			if (keptIndex >= 0 && keptIndex < Items.Count && keptIndex != SelectedIndex)
				SelectedIndex = keptIndex;
			EndEditing();
		}

		private void EndEditing()
		{
			// The hold is released only while the chart still has this control as its modal one,
			// so another editor's hold is left alone.
			if (IsModal && panel?.master != null && panel.master.modalControl == this)
				panel.master.SetModal(null);
			IsModal = false;
		}

		public ChartEditorComboBox()
		{
		}

		string IChartHelperControl.Text
		{
			get
			{ 
				return SelectedItem?.ToString();
			}
		}
	}
}
