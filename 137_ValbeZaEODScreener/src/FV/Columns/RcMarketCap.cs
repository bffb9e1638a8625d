/*
 * Defines the "Market Cap" column at id 6, a fixed 100-pixel right-aligned column with no display
 * format, whose values come from ParseDouble.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.FV.Columns
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    class RcMarketCap : ReportColumn
    {
        //Tikcer      Company     Sector      Industry    Country     Market Cap  P/E         Price       Change      Volume 
        //ZURN.SW     ZURICH      Financial   Insurance   Switzerland 48286.93    11.64       338.6       0.88        57488.0
        
        public override string DisplayName => "Market Cap";
        public override int FinVizId => 6;

        protected override DataGridViewAutoSizeColumnMode DgvColumnAutoSizeMode =>
            DataGridViewAutoSizeColumnMode.None;

        protected override int DgvColumnWidth => 100;
        
        /// <summary>
        /// The sample row's "48286.93" parses to 48286.93 times the factor GetMultiplier returns
        /// for the text. A value ending in "%" is parsed without the sign, and unparsable input
        /// gives -1.0.
        /// </summary>
        public override object ParseData(ICore core, System.Collections.Generic.IList<ReportColumn> columns, ReportColumn column,
            string[] currentRow, string data) => ParseDouble(data);
    }
}
