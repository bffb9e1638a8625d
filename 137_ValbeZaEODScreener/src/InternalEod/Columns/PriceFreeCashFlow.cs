/*
 * Declares the P/FreeCashFlow valuation column, which keeps the base class's DgvColumnFormat.
 */
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class PriceFreeCashFlow : ValuationColumnBase
    {
        public override string DisplayName => "P/FreeCashFlow";
    }
}
