/*
 * Sealed portfolio grid column that adds nothing; all behavior comes from PortfolioBaseColumn.
 */
namespace ValbeZa.API
{
    using System.Windows.Forms;
    
    public sealed class PortfolioExitColumn : PortfolioBaseColumn
    {
    }
}
