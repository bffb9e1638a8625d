/*
 * Declares a ValuationColumnBase column whose Name "Price/Book" differs from its DisplayName
 * "P/B", with up to two decimals.
 */
using System.Windows.Forms;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class PriceToBook : ValuationColumnBase
    {
        public override string Name => "Price/Book";
        protected override string DgvColumnFormat => "0.##";

        public override string DisplayName => "P/B";
    }
}
