/*
 * A combo box grid cell bound to a FilterParameter whose item list starts with an entry meaning no
 * choice. The cell value is an index into that list: 0 clears the parameter's ValueChanged, and n
 * sets it to the Id of parameter item n - 1. ReBind and SetValue convert in opposite directions.
 * Paint and the editing control's DrawItem colour non-zero values with
 * FilterParameterComboBox.ChangedMarkColor.
 */
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Internal.Eod;
using ValbeZa.Internal.Eod.Parameters;
using ValbeZa.UserFunctions;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.EODScreener.InternalEod.Controls
{
    internal partial class DataGridViewFilterParameterCell : AlroniaDataGridViewComboBoxCell
    {
        protected FilterParameter _parameter;
        internal FilterParameter Parameter => _parameter;

        /// <summary>
        /// ReBind dereferences the field without a null check, so the parameter passed here must
        /// not be null.
        /// </summary>
        internal void AttachParameter(FilterParameter parameter)
        {
            _parameter = parameter;
            ReBind();
        }

        internal void ReBind()
        {
            // put new DataSource
            var comboBoxOptions = _parameter.GetItemsList();
            DataSource = comboBoxOptions;

            // sync selected item
            int itemIndex = comboBoxOptions.Skip(1).ToList().FindIndex(i => i.Id == _parameter.ValueChanged);
            // FindIndex gives -1 when no item matches ValueChanged, which maps to 0, the no-choice
            // entry. A match at the third list entry gives index 1 after Skip(1), so the value is
            // 2. Value is written only when it differs.
            if (CSharpHelper.NullProtectedGetter(() => (int)Value) != itemIndex + 1)
                Value = itemIndex + 1;
        }

        #region Override

        public override void InitializeEditingControl(
          int rowIndex,
          object initialFormattedValue,
          DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // The cast assumes the grid's editing control is the Alronia combo box type.
            AlroniaDataGridViewComboBoxEditingControl control = EditingControl as AlroniaDataGridViewComboBoxEditingControl;
            // DrawItem is removed before it is added, so editing the cell repeatedly keeps a
            // single subscription.
            control.BeginUpdate();
            control.IsInserting = false;
            // Items show LocalizedDisplayName when RATM.MT5_API_V1 equals eRATM.MT5_API_V1,
            // otherwise DisplayName.
            control.DisplayMember = RATM.MT5_API_V1 == eRATM.MT5_API_V1 ? "LocalizedDisplayName" : "DisplayName";
            control.DrawItem -= new DrawItemEventHandler(this.OnEditingControlDrawItem);
            control.DrawItem += new DrawItemEventHandler(this.OnEditingControlDrawItem);
            control.EndUpdate();
        }

        private void OnEditingControlDrawItem(object sender, DrawItemEventArgs e)
        {
            // Index -1 arrives when there is no item to draw. Such calls, and items that
            // IsCellReadOnly reports, are not painted.
            if (IsCellReadOnly(e.Index) || e.Index < 0)
                return;

            // The colour follows the value of the row being edited, not the item drawn. A non-zero
            // int fills the item bounds with the mark colour, and zero fills them with the default
            // back colour.
            var val = GetValue(((DataGridViewComboBoxEditingControl)sender).EditingControlRowIndex);
            if (val is int)
                e.Graphics.FillRectangle(new SolidBrush(val == null || ((int)val == 0) ? DefaultCellStyle.BackColor
                    : FilterParameterComboBox.ChangedMarkColor), e.Bounds);
        }

        /// <summary>
        /// Removing a handler that was never added does nothing, so this runs whether or not each
        /// one was attached.
        /// </summary>
        public override void DetachEditingControl()
        {
            AlroniaDataGridViewComboBoxEditingControl control = EditingControl as AlroniaDataGridViewComboBoxEditingControl;
            control.SelectedIndexChanged -= new EventHandler(this.OnEditingControlSelectedIndexChanged);
            control.DrawItem -= new DrawItemEventHandler(this.OnEditingControlDrawItem);
            control.DropDown -= new EventHandler(this.OnEditingControlDropDown);
        }

        private void OnEditingControlSelectedIndexChanged(object sender, EventArgs e)
        {
            if (EditingControl.Visible && EditingControl.Focused)
                UpdateChangedMark();
        }

        private void UpdateChangedMark()
        {
            var cb = EditingControl as AlroniaDataGridViewComboBoxEditingControl;
            // The first entry restores the default back colour, and any other selection marks the
            // cell.
            Style.BackColor = cb.SelectedIndex == 0 ? DefaultCellStyle.BackColor : FilterParameterComboBox.ChangedMarkColor;
        }

        private void OnEditingControlDropDown(object sender, EventArgs e)
        {
            // Form layout is suspended while the list is open and resumed from a DropDownClosed
            // handler; a grid with no form skips both.
            var form = DataGridView?.FindForm();
            if (form != null) form.SuspendLayout();
            EditingControl.DropDownClosed += (sd, ev) =>
            {
                if (form != null) form.ResumeLayout();
            };
        }

        protected override bool SetValue(int rowIndex, object value)
        {
            bool result = base.SetValue(rowIndex, value);
            // Nothing reaches the parameter when the base rejects the value or no parameter is
            // attached. A value of 3 sets ValueChanged to GetItem(2).Id.
            if (!result || _parameter == null) return result;

            int index = CSharpHelper.NullProtectedGetter(() => Convert.ToInt32(value));
            if (index == 0)
                _parameter.ValueChanged = null;
            else
                _parameter.ValueChanged = _parameter.GetItem(index - 1).Id;
            return result;
        }

        private void ResubscribeSelectedIndexChanged()
        {
            EditingControl.SelectedIndexChanged -= new EventHandler(this.OnEditingControlSelectedIndexChanged);
            EditingControl.SelectedIndexChanged += new EventHandler(this.OnEditingControlSelectedIndexChanged);
        }

        protected override void Paint(
          Graphics graphics,
          Rectangle clipBounds,
          Rectangle cellBounds,
          int rowIndex,
          DataGridViewElementStates elementState,
          object value,
          object formattedValue,
          string errorText,
          DataGridViewCellStyle cellStyle,
          DataGridViewAdvancedBorderStyle advancedBorderStyle,
          DataGridViewPaintParts paintParts)
        {
            // The colour is set on the cell style before the base paint draws background and text.
            var val = GetValue(rowIndex);
            // Only an int value is checked: non-zero takes the mark colour, zero keeps the style's
            // colour, and other values paint unchanged.
            if (val is int)
                cellStyle.BackColor = val == null || ((int)val == 0) ? cellStyle.BackColor
                    : FilterParameterComboBox.ChangedMarkColor;
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
        }
        #endregion Override

        private void ActivateCell()
        {
            // Nothing happens for a read-only cell, a cell not in a grid, or a null edited value.
            if (this.ReadOnly || this.DataGridView == null)
                return;
            if (this.EditedFormattedValue == null)
                return;
            // If this cell is already current and an editing control exists without focus, focus
            // goes back to the grid. Otherwise the cell becomes current.
            if (this.DataGridView.CurrentCellAddress.X == this.ColumnIndex && this.DataGridView.CurrentCellAddress.Y == this.RowIndex)
            {
                if (this.DataGridView.EditingControl != null && !this.DataGridView.EditingControl.Focused)
                    this.DataGridView.Focus();
            }
            else
            {
                this.DataGridView.CurrentCell = this;
            }
        }
    }
}
