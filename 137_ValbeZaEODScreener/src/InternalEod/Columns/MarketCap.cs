/*
 * Market capitalization column whose Name is fixed as "MarketCapitalization". N0 shows whole
 * numbers with group separators, for example 1234567.8 as 1,234,568 in an English culture, at
 * width 125.
 */
using ValbeZa.EODScreener.InternalEod.Controls;
using ValbeZa.EODScreener.InternalEod.Parameters;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class MarketCap : DoubleColumnBase
    {
        #region Properties

        public override string Name => "MarketCapitalization";
        public override string DisplayName => "Market Capitalization";
        protected override string DgvColumnFormat => Column.N0Format;
        protected override int DgvColumnWidth => 125;

        #endregion Properties
    }
}
