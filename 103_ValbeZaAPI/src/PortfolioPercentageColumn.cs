/*
 * Portfolio column whose double-click override returns true without touching the grid or the
 * clicked cell.
 */
namespace ValbeZa.API
{
    using ValbeZa.API.Properties;
    using System.Windows.Forms;
    
    public sealed class PortfolioPercentageColumn : PortfolioBaseColumn
    {
        protected override bool OnMouseDoubleClick(DataGridView grid, DataGridViewCellMouseEventArgs e)
        {
            return true;
        }
    }
}
