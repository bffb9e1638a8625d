using System.Windows.Forms;

namespace DRASALIA
{
	/// <summary>
	/// Custom drawing on a chart panel, run by ChartCustomPaintObject.
	/// </summary>
	public delegate void CustomPaintDelegate(ChartPanel pnl, PaintEventArgs e);
}
