/*
 * Defines the "P/E" column at id 7, a fixed 60-pixel column that parses its text with ParseDouble
 * and shows two decimals.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.FV.Columns
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "IdentifierTypo")]
    class RcPe : RcOverviewBase
    {
        public override string DisplayName => "P/E";

        public override int FinVizId => 7;
        
        protected override DataGridViewAutoSizeColumnMode DgvColumnAutoSizeMode =>
            DataGridViewAutoSizeColumnMode.None;

        protected override int DgvColumnWidth => 60;

        /// <summary>
        /// F2 rounds only for display, so a parsed 11.638 is stored unchanged but shows as "11.64".
        /// </summary>
        protected override string DgvColumnFormat => F2Format;

        public override object ParseData(ICore core, IList<ReportColumn> columns, ReportColumn column, string[] currentRow,
            string data) => ParseDouble(data);
    }
}
