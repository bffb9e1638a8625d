/*
 * Defines the "Volume" column at id 67, a fixed 100-pixel right-aligned column whose values are
 * integers from ParseInt.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.FV.Columns
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    class RcVolume : ReportColumn
    {
        public override string DisplayName => "Volume";
        public override int FinVizId => 67;
        
        protected override DataGridViewAutoSizeColumnMode DgvColumnAutoSizeMode =>
            DataGridViewAutoSizeColumnMode.None;

        protected override int DgvColumnWidth => 100;

        /// <summary>
        /// ParseInt multiplies by GetMultiplier's factor truncated to int, and any text that
        /// int.TryParse rejects gives -1.
        /// </summary>
        public override object ParseData(ICore core, System.Collections.Generic.IList<ReportColumn> columns, ReportColumn column,
            string[] currentRow, string data) =>
            ParseInt(data);
    }
}
