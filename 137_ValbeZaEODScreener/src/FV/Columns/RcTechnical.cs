/*
 * Provides the technical-indicator column base and the Beta column built on it. The base parses
 * cell text with the inherited ParseDouble and lays columns out at a fixed 80 pixels with
 * auto-sizing off.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.FV.Columns
{
    internal abstract class RcTechnical : ReportColumn
    {
        #region Overrides of ReportColumn

        protected override DataGridViewAutoSizeColumnMode DgvColumnAutoSizeMode =>
            DataGridViewAutoSizeColumnMode.None;
        protected override int DgvColumnWidth => 80;

        /// <summary>
        /// Uses only the cell text; the row, column list and core are not consulted.
        /// </summary>
        public override object ParseData(ICore core, IList<ReportColumn> columns, ReportColumn column, string[] currentRow, string data)
        {
            return ParseDouble(data);
        }

        #endregion
    }

    internal class RcBeta : RcTechnical
    {
        #region Overrides of ReportColumn

        public override string DisplayName => "Beta";

        /// <summary>
        /// Null replaces the inherited format for this column.
        /// </summary>
        protected override string DgvColumnFormat
        {
            get { return null; }
        }

        public override int FinVizId => 48;

        /// <summary>
        /// Overrides the base 80 again, so Beta shows at 50 pixels; with auto-sizing None this
        /// value is the width the grid uses.
        /// </summary>
        protected override int DgvColumnWidth => 50;

        #endregion
    }
}
