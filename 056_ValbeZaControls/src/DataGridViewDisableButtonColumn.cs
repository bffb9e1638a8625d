using System.Drawing;
using System.Windows.Forms;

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
		/// Paint is overridden with an empty body, so nothing is drawn for this cell.
		/// </summary>
		protected override void Paint(Graphics graphics,
			Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
			DataGridViewElementStates elementState, object value,
			object formattedValue, string errorText,
			DataGridViewCellStyle cellStyle,
			DataGridViewAdvancedBorderStyle advancedBorderStyle,
			DataGridViewPaintParts paintParts)
		{
		}
	}
}
