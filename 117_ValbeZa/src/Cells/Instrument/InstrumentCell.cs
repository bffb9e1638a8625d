/*
 * Instrument cell that paints exactly as its base instrument cell does, passing every Paint
 * argument through unchanged.
 */
using ValbeZa.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Cells.Instrument
{
    #region InstrumentCell Class
    internal sealed class InstrumentCell : DataGridViewInstrumentBaseCell
    {
        protected override void Paint(
            Graphics graphics, Rectangle clipBounds, Rectangle cellBounds,
            int rowIndex, DataGridViewElementStates cellState,
            Object value, Object formattedValue,
            String errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
                // Forwarding paintParts as given lets the base draw each part the grid asked for.
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            }
    }
    #endregion
}
