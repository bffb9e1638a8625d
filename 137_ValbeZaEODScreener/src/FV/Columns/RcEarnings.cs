/*
 * Defines the Earnings report column, FinViz id 68, 100 pixels wide, taking the rest from
 * RcFinancialRawBase.
 */
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.FV.Columns
{
    internal class RcEarnings : RcFinancialRawBase
    {
        #region Overrides of ReportColumn

        public override string DisplayName => "Earnings";

        public override int FinVizId => 68;

        protected override int DgvColumnWidth => 100;

        #endregion
    }
}
