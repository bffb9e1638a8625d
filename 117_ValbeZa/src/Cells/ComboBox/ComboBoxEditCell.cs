/*
 * Defines a grid text cell whose value is meant to come from an AlroniaComboBox. The editing type,
 * painting, editing-control hooks and value accessors do no work of their own: EditType and
 * GetValue yield null, and SetValue reports success.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Controls;

namespace Cells.ComboBox
{
    #region Classes
    #region ComboBoxEditCell Class

    /// <summary>
    /// Text cell whose value is picked from an AlroniaComboBox rather than typed.
    /// </summary>
    internal sealed class ComboBoxEditCell : DataGridViewTextBoxCell
    {
        #region Implementation / Override

        private AlroniaComboBox _comboBox;
        private Object[] _args;
        private bool _bottomOnly;

        /// <summary>
        /// Gets the type of the cell's editing control.
        /// </summary>
        public override Type EditType
        {
            get
            {
                // Returning null means the cell names no editing-control type for the grid to
                // host, whatever the base text cell would supply.
                return null;
            }
        }
        #endregion

        #region Paint

        protected override void Paint(
            Graphics graphics, Rectangle clipBounds, Rectangle cellBounds,
            int rowIndex, DataGridViewElementStates cellState,
            Object value, Object formattedValue,
            String errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
        }

        #endregion

        #region GridEditingControl

        public override void InitializeEditingControl(Int32 rowIndex, Object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
        }

        public override void DetachEditingControl()
        {
        }

        private void ValueChanged(Object sender, EventArgs e)
        {
            
        }

	    private void LimitSelection()
		{
		}
	    #endregion

		#region Value

		protected override Object GetValue(Int32 rowIndex)
		{
            // Yields null for every rowIndex instead of the base lookup of the stored value.
            return null;
		}

		protected override bool SetValue(Int32 rowIndex, Object value)
		{
            // Reports success for any row and value without handing either to the base storage, so
            // a later GetValue on that row still yields null.
            return true;
		}
		#endregion
    }
    #endregion
    #endregion
}
