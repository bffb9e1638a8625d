using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace ValbeZa.Controls
{
	public sealed class DataGridViewDisableButtonColumn : DataGridViewButtonColumn
	{
		public DataGridViewDisableButtonColumn()
		{
			// Every cell the column creates starts from this template, so new rows get the
			// disable-capable cell.
			CellTemplate = new DataGridViewDisableButtonCell();
		}
	}

	public class DataGridViewDisableButtonCell : DataGridViewButtonCell
	{
		public bool IsButtonHidden { get; set; }

		public bool Enabled { get; set; }

		// Override the Clone method so that the Enabled and IsButtonHidden properties are copied.
		public override object Clone()
		{
			DataGridViewDisableButtonCell cell = (DataGridViewDisableButtonCell)base.Clone();
			cell.Enabled = Enabled;
			cell.IsButtonHidden = IsButtonHidden;
			return cell;
		}

		/// <summary>
		/// An enabled cell is the grid's own button; a disabled one a greyed button with its text; a hidden one
		/// only its background and border.
		/// </summary>
		protected override void Paint(Graphics graphics,
			Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
			DataGridViewElementStates elementState, object value,
			object formattedValue, string errorText,
			DataGridViewCellStyle cellStyle,
			DataGridViewAdvancedBorderStyle advancedBorderStyle,
			DataGridViewPaintParts paintParts)
		{
			if (Enabled && !IsButtonHidden)
			{
				base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
					cellStyle, advancedBorderStyle, paintParts);
				return;
			}

			if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
			{
				var selected = (elementState & DataGridViewElementStates.Selected) != 0
					&& (paintParts & DataGridViewPaintParts.SelectionBackground) != 0;
				using (var brush = new SolidBrush(selected ? cellStyle.SelectionBackColor : cellStyle.BackColor))
					graphics.FillRectangle(brush, cellBounds);
			}

			if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
				PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);

			if (IsButtonHidden)
				return;

			// The button fills the cell inside its borders.
			var borders = BorderWidths(advancedBorderStyle);
			var button = new Rectangle(cellBounds.X + borders.X, cellBounds.Y + borders.Y,
				cellBounds.Width - borders.X - borders.Width, cellBounds.Height - borders.Y - borders.Height);
			ButtonRenderer.DrawButton(graphics, button, PushButtonState.Disabled);

			var text = formattedValue as string;
			if (!string.IsNullOrEmpty(text))
				TextRenderer.DrawText(graphics, text, cellStyle.Font, button, SystemColors.GrayText);
		}
	}
}
