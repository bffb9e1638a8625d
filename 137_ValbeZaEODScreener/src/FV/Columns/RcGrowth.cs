/*
 * Defines growth columns that reuse RcValuationBase, so each cell is parsed with ParseDouble and
 * auto-sizing stays off. Each class widens its column from the base 60 to 100 and sets its own
 * header and FinVizId.
 */
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.FV.Columns
{
    internal class RcEpsThisY : RcValuationBase
    {
        public override string DisplayName => "EPS This Y";
        public override int FinVizId => 17;

        /// <summary>
        /// Replaces the 60 set in RcValuationBase; without this override the column would fall back
        /// to 60.
        /// </summary>
        protected override int DgvColumnWidth => 100;

        protected override string DgvColumnFormat => null;
    }

    internal class RcEpsNextY : RcValuationBase
    {
        public override string DisplayName => "EPS Next Y";
        public override int FinVizId => 18;

        protected override int DgvColumnWidth => 100;

        protected override string DgvColumnFormat => null;
    }

    internal class RcEpsPast5Y : RcValuationBase
    {
        public override string DisplayName => "EPS Past 5Y";
        public override int FinVizId => 19;

        protected override int DgvColumnWidth => 100;

        protected override string DgvColumnFormat => null;
    }

    internal class RcEpsNext5Y : RcValuationBase
    {
        public override string DisplayName => "EPS Next 5Y";
        public override int FinVizId => 20;

        protected override int DgvColumnWidth => 100;

        protected override string DgvColumnFormat => null;
    }

    /// <summary>
    /// FinVizId values in this file span 17 through 22 but are not in declaration order: EPS Q/Q
    /// takes 22 while Sales Past 5Y takes 21.
    /// </summary>
    internal class RcEpsQtrOverQtr : RcValuationBase
    {
        public override string DisplayName => "EPS Q/Q";
        public override int FinVizId => 22;

        protected override int DgvColumnWidth => 100;

        protected override string DgvColumnFormat => null;
    }

    internal class RcSalesPast5Y : RcValuationBase
    {
        public override string DisplayName => "Sales Past 5Y";
        public override int FinVizId => 21;

        protected override int DgvColumnWidth => 100;

        protected override string DgvColumnFormat => null;
    }
}
