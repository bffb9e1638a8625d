/*
 * Valuation columns get a two-decimal format with a literal percent sign.
 */
namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal abstract class ValuationColumnBase : DoubleColumnBase
    {
        protected override string DgvColumnFormat => "{0:0.00} %";
    }
}
