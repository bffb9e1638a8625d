/*
 * Defines the "No." column, a fixed 40-pixel right-aligned column with id 0, the lowest among
 * these columns, so GetColumnData sorts it first.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.FV.Columns
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    class RcNo : ReportColumn
    {
        public override string DisplayName => "No.";

        public override int FinVizId => 0;

        protected override DataGridViewAutoSizeColumnMode DgvColumnAutoSizeMode =>
            DataGridViewAutoSizeColumnMode.None;

        protected override int DgvColumnWidth => 40;

        public override object ParseData(ICore core, IList<ReportColumn> columns, ReportColumn column, string[] currentRow,
            string data)
        {
            // Every input parses to null, so this column takes no value from the row text.
            return null;
        }
    }
}
