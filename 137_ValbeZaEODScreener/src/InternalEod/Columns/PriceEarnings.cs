/*
 * Price earnings column using PercentFormat: a ratio of 15 shows as 15.00%, with a literal percent
 * sign and no multiplication by 100.
 */
using ValbeZa.EODScreener.InternalEod.Controls;
using ValbeZa.EODScreener.InternalEod.Parameters;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class PriceEarnings : DoubleColumnBase
    {
        #region Properties

        public override string DisplayName => "Price Earnings Ratio";
        protected override string DgvColumnFormat => Column.PercentFormat;

        #endregion Properties
    }
}
