using System.Windows.Forms;

namespace ValbeZa.DOM
{
    /// <summary>
    /// The grid of a trading pad (the DOM ladder).
    /// </summary>
    internal class TradingGridView : DataGridView
    {
    }
}
