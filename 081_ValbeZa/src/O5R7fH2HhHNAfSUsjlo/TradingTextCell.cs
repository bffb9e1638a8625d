using System.Windows.Forms;

namespace gUPmRw2ImtH8bCWlC9H
{
	/// <summary>
	/// The text cell the trading text column shares as its template.
	/// </summary>
	internal sealed class TradingTextCell : DataGridViewTextBoxCell
	{
	}
}
