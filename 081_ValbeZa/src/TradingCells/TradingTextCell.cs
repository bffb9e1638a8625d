using System.Windows.Forms;

namespace TradingCells
{
	/// <summary>
	/// The text cell the trading text column shares as its template.
	/// </summary>
	internal sealed class TradingTextCell : DataGridViewTextBoxCell
	{
	}
}
