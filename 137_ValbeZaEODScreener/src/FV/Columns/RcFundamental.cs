/*
 * Defines the grid columns for ratio and margin figures. A layout base fixes their width at 80
 * with auto-sizing off, and a second base turns each raw cell string into a double through
 * ParseDouble. Each concrete class supplies only its header text, a null cell format and its own
 * FinVizId. The ParseData override ignores the core, the column list and the current row, so each
 * value comes from its own text alone.
 */
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.FV.Columns
{
    /// <summary>
    /// Holds only layout, a fixed 80-pixel width; parsing is added by RcFinancialBase.
    /// </summary>
    internal abstract class RcFinancialRawBase : ReportColumn
    {
        /// <summary>
        /// With auto-size mode None, the grid keeps the width from DgvColumnWidth instead of
        /// resizing to content or fill.
        /// </summary>
        protected override System.Windows.Forms.DataGridViewAutoSizeColumnMode DgvColumnAutoSizeMode
            => System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;

        protected override int DgvColumnWidth => 80;
    }

    internal abstract class RcFinancialBase : RcFinancialRawBase
    {
        #region Overrides of ReportColumn

        /// <summary>
        /// Returns whatever ParseDouble gives for data, with no reference to the other arguments,
        /// so neighbouring cells in currentRow cannot change the result.
        /// </summary>
        public override object ParseData(ICore core, System.Collections.Generic.IList<ReportColumn> columns, ReportColumn column, string[] currentRow, string data)
        {
            return ParseDouble(data);
        }

        #endregion
    }

    /// <summary>
    /// Each leaf class differs only by header text and FinVizId. The ids used in this file are 14
    /// and 32 through 41, in declaration order.
    /// </summary>
    internal class RcDividend : RcFinancialBase
    {
        public override string DisplayName => "Dividend";

        /// <inheritdoc />
        protected override string DgvColumnFormat => null;

        public override int FinVizId => 14;
    }

    internal class RcRoa : RcFinancialBase
    {
        public override string DisplayName => "ROA";

        /// <inheritdoc />
        protected override string DgvColumnFormat => null;

        public override int FinVizId => 32;
    }

    internal class RcRoe : RcFinancialBase
    {
        public override string DisplayName => "ROE";

        /// <inheritdoc />
        protected override string DgvColumnFormat => null;

        public override int FinVizId => 33;
    }

    internal class RcRoi : RcFinancialBase
    {
        public override string DisplayName => "ROI";

        /// <inheritdoc />
        protected override string DgvColumnFormat => null;

        public override int FinVizId => 34;
    }

    internal class RcCurrRatio : RcFinancialBase
    {
        public override string DisplayName => "Curr R";

        /// <inheritdoc />
        protected override string DgvColumnFormat => null;

        public override int FinVizId => 35;
    }

    internal class RcQuickRatio : RcFinancialBase
    {
        public override string DisplayName => "Quick R";

        /// <inheritdoc />
        protected override string DgvColumnFormat => null;

        public override int FinVizId => 36;
    }

    internal class RcLtDebtEquity : RcFinancialBase
    {
        public override string DisplayName => "LTDebt/Eq";

        /// <inheritdoc />
        protected override string DgvColumnFormat => null;

        public override int FinVizId => 37;
    }

    internal class RcDebtEquity : RcFinancialBase
    {
        public override string DisplayName => "Debt/Eq";

        /// <inheritdoc />
        protected override string DgvColumnFormat => null;

        public override int FinVizId => 38;
    }

    internal class RcGrossMargin : RcFinancialBase
    {
        public override string DisplayName => "Gross M";

        /// <inheritdoc />
        protected override string DgvColumnFormat => null;

        public override int FinVizId => 39;
    }

    internal class RcOperMargin : RcFinancialBase
    {
        public override string DisplayName => "Oper M";

        /// <inheritdoc />
        protected override string DgvColumnFormat => null;

        public override int FinVizId => 40;
    }

    internal class RcProfitMargin : RcFinancialBase
    {
        public override string DisplayName => "Profit M";

        /// <inheritdoc />
        protected override string DgvColumnFormat => null;

        public override int FinVizId => 41;
    }
}
