using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.Controls
{
    /// <summary>
    /// A row header cell painted in TintColor (when one is set) under its value.
    /// </summary>
    public class DataGridViewTintedRowHeaderCell : DataGridViewRowHeaderCell
    {
        public Color TintColor { get; set; }

        public override object Clone()
        {
            var cell = (DataGridViewTintedRowHeaderCell)base.Clone();
            cell.TintColor = TintColor;
            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            if (!TintColor.IsEmpty)
            {
                using (var brush = new SolidBrush(TintColor))
                    graphics.FillRectangle(brush, cellBounds);
                paintParts &= ~DataGridViewPaintParts.Background;
            }
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
        }
    }
}
