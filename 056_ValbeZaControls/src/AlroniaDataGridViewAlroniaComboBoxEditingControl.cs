/*
 * A combo box that a DataGridView hosts as its in-cell editor. The grid gives it the owning grid
 * and row index, and exchanges the cell value as the selected NCommand. The grid also asks which
 * keys the editor keeps for itself. When the selection changes, the change is run on the UI
 * thread, marked as a pending value change, and reported to the grid so it treats the current cell
 * as dirty.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
	public class AlroniaDataGridViewAlroniaComboBoxEditingControl : AlroniaComboBox, IDataGridViewEditingControl
	{
		private DataGridView dataGridView;
		private int rowIndex;
		private bool value_changed;

		public virtual DataGridView EditingControlDataGridView
		{
			get
			{
				return dataGridView;
			}
			set
			{
				dataGridView = value;
			}
		}

		public virtual object EditingControlFormattedValue
		{
			get
			{
				return SelectedItem;
			}
			set
			{
				// Any value that is not an NCommand, including null, sets SelectedItem to null.
				SelectedItem = value as NCommand;
			}
		}

		public virtual int EditingControlRowIndex
		{
			get
			{
				return rowIndex;
			}
			set
			{
				rowIndex = value;
			}
		}

		public virtual bool EditingControlValueChanged
		{
			get
			{
				return value_changed;
			}
			set
			{
				value_changed = value;
			}
		}

		public virtual Cursor EditingPanelCursor
		{
			get
			{
				return base.Cursor;
			}
		}

		public virtual bool RepositionEditingControlOnValueChange
		{
			get
			{
				return false;
			}
		}

		public AlroniaDataGridViewAlroniaComboBoxEditingControl()
		{
		}

		public virtual void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
		}

		public virtual bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			// Masking with Keys.KeyCode drops modifier keys, so Shift+Up is handled the same as
			// Up.
			switch (keyData & Keys.KeyCode)
			{
				case Keys.PageDown:
				case Keys.PageUp:
				{
					if (SelectedItem != null)
					{
						return true;
					}
					break;
				}
				case Keys.End:
				case Keys.Home:
				{
					if (SelectedItem != null)
					{
						return true;
					}
					break;
				}
				case Keys.Left:
				case Keys.Up:
				{
					if (SelectedItem != null)
					{
						return true;
					}
					break;
				}
				case Keys.Right:
				case Keys.Down:
				{
					if (SelectedItem != null)
					{
						int num = Items.IndexOf(SelectedItem);
						// The editor keeps Right and Down only when the selected index lies
						// strictly between the first and last item. For example, with 5 items,
						// index 2 keeps the key, while index 0 or 4 leaves it to the grid.
						if (num < Items.Count - 1 && num > 0)
						{
							return true;
						}
					}
					break;
				}
			}
			// Any other key, or no selection, returns false; dataGridViewWantsInputKey is never
			// consulted.
			return false;
		}

		public virtual object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return EditingControlFormattedValue;
		}

		public virtual void PrepareEditingControlForEdit(bool selectAll)
		{
		}

		private void NotifyValueChanged()
		{
			// The flag is set before the grid is notified, so the grid sees a pending change when
			// it reacts to the dirty cell.
			value_changed = true;
			if (dataGridView != null)
			{
				dataGridView.NotifyCurrentCellDirty(true);
			}
		}

		protected override void OnSelectedIndexChanged()
		{
			// From another thread, the method re-runs itself through Invoke, so the notification
			// and base event happen only on the UI thread.
			if (!InvokeRequired)
			{
				NotifyValueChanged();
				base.OnSelectedIndexChanged();
			}
			else
			{
				Invoke(new MethodInvoker(OnSelectedIndexChanged));
			}
		}
	}
}
