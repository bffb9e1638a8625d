/*
 * Declares the PricePrev column on DoubleColumnBase, with two fixed decimals, so 9.5 shows as
 * 9.50.
 */
using System.Windows.Forms;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class PricePrev : DoubleColumnBase
    {
        public override string DisplayName => "PricePrev";
        protected override string DgvColumnFormat => "0.00";
    }
}
