/*
 * Defines the "Change %" column, a fixed 60-pixel text column. Its cell text is parsed as a double
 * and shown with PercentFormat, so 0.88 displays as "0.88%".
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.FV.Columns
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    class RcChange : ReportColumn
    {
        public override string DisplayName => "Change %";
        
        protected override Type DgvColumnType => typeof(DataGridViewTextBoxColumn);

        public override int FinVizId => 66;

        protected override DataGridViewAutoSizeColumnMode DgvColumnAutoSizeMode =>
            DataGridViewAutoSizeColumnMode.None;

        protected override int DgvColumnWidth => 60;

        protected override string DgvColumnFormat => PercentFormat;

        /// <summary>
        /// ParseDouble keeps percents unscaled, so "0.88" and "0.88%" both give 0.88, and
        /// unparsable text gives -1.0.
        /// </summary>
        public override object ParseData(ICore core, IList<ReportColumn> columns, ReportColumn column, string[] currentRow, string data) =>
            ParseDouble(data);
    }
}
