/*
 * Describes the screener report's ownership and volume columns as small ReportColumn subclasses
 * that differ only in settings. RcOwnership turns off grid auto-sizing and fixes each column at
 * 100 pixels. It parses every cell by passing the raw text to the inherited ParseDouble, so all
 * subclasses produce the same kind of value. Each concrete class supplies a display title and a
 * FinVizId, 24 through 31 in declaration order and then 63. Six of them replace the inherited
 * column format with null, while Outstanding, Float and Avg Volume keep it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.FV.Columns
{
    internal abstract class RcOwnership : ReportColumn
    {
        #region Overrides of ReportColumn

        /// <summary>
        /// With auto-size mode None the grid does not resize the column, so DgvColumnWidth below
        /// sets the final width; any other mode would let the grid override it.
        /// </summary>
        protected override DataGridViewAutoSizeColumnMode DgvColumnAutoSizeMode =>
            DataGridViewAutoSizeColumnMode.None;
        protected override int DgvColumnWidth => 100;

        /// <summary>
        /// Only the cell text is used; core, the column list, the column itself and the rest of the
        /// row are ignored, so a value never depends on neighbouring cells.
        /// </summary>
        public override object ParseData(ICore core, IList<ReportColumn> columns, ReportColumn column, string[] currentRow, string data)
        {
            return ParseDouble(data);
        }

        #endregion
    }

    /// <summary>
    /// Keeps the inherited column format and type, changing only the title and id.
    /// </summary>
    internal class RcOutstanding : RcOwnership
    {
        #region Overrides of ReportColumn

        public override string DisplayName => "Outstanding";

        public override int FinVizId => 24;

        #endregion
    }

    internal class RcFloat : RcOwnership
    {
        #region Overrides of ReportColumn

        public override string DisplayName => "Float";

        public override int FinVizId => 25;

        #endregion
    }

    internal class RcInsiderOwnership : RcOwnership
    {
        #region Overrides of ReportColumn

        public override string DisplayName => "Insider Ownership";

        /// <summary>
        /// Null replaces the format ReportColumn would otherwise give; Float Short, Short Ratio and
        /// the insider and institutional columns override it the same way.
        /// </summary>
        protected override string DgvColumnFormat
        {
            get { return null; }
        }

        public override int FinVizId => 26;

        #endregion
    }

    internal class RcInsiderTransactions : RcOwnership
    {
        #region Overrides of ReportColumn

        public override string DisplayName => "Insider Transactions";

        protected override string DgvColumnFormat
        {
            get { return null; }
        }

        public override int FinVizId => 27;

        #endregion
    }

    internal class RcInstitutionalOwnership : RcOwnership
    {
        #region Overrides of ReportColumn

        public override string DisplayName => "Institutional Ownership";

        protected override string DgvColumnFormat
        {
            get { return null; }
        }

        public override int FinVizId => 28;

        #endregion
    }

    internal class RcInstitutionalTransactions : RcOwnership
    {
        #region Overrides of ReportColumn

        public override string DisplayName => "Institutional Transactions";

        protected override string DgvColumnFormat
        {
            get { return null; }
        }

        public override int FinVizId => 29;

        #endregion
    }

    internal class RcFloatShort : RcOwnership
    {
        #region Overrides of ReportColumn

        public override string DisplayName => "Float Short";

        protected override string DgvColumnFormat
        {
            get { return null; }
        }

        public override int FinVizId => 30;

        #endregion
    }

    internal class RcShortRatio : RcOwnership
    {
        #region Overrides of ReportColumn

        public override string DisplayName => "Short Ratio";

        public override int FinVizId => 31;

        protected override string DgvColumnFormat
        {
            get { return null; }
        }

        #endregion
    }

    /// <summary>
    /// Id 63 sits outside the 24 to 31 run of the other ownership columns, and like Outstanding and
    /// Float this column keeps the inherited format.
    /// </summary>
    internal class RcAvgVolume : RcOwnership
    {
        #region Overrides of ReportColumn

        public override string DisplayName => "Avg Volume";

        public override int FinVizId => 63;

        #endregion
    }
}
