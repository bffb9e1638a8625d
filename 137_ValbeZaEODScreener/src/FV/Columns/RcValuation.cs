/*
 * Defines valuation ratio columns. RcValuationBase sets fixed 60-wide columns with no cell format
 * and converts each cell string with ParseDouble. The subclasses add a header and a FinVizId, with
 * ids running 8 through 13 in declaration order. The growth columns in RcGrowth also derive from
 * this base.
 */
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.FV.Columns
{
    internal abstract class RcValuationBase : ReportColumn
    {
        protected override System.Windows.Forms.DataGridViewAutoSizeColumnMode DgvColumnAutoSizeMode
            => System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;

        protected override string DgvColumnFormat => null;

        protected override int DgvColumnWidth => 60;

        /// <summary>
        /// Only data is read; core, columns, column and currentRow are ignored, so the value comes
        /// from this cell's text alone.
        /// </summary>
        public override object ParseData(ICore core, IList<ReportColumn> columns, ReportColumn column, string[] currentRow,
            string data)
        {
            return ParseDouble(data);
        }
    }

    internal class RcForwardPe : RcValuationBase
    {
        public override string DisplayName => "Fwd P/E";
        public override int FinVizId => 8;

        /// <summary>
        /// Only Fwd P/E widens to 100 here; the other ratios in this file keep the base 60.
        /// </summary>
        protected override int DgvColumnWidth => 100;
    }

    internal class RcPeg : RcValuationBase
    {
        public override string DisplayName => "PEG";
        public override int FinVizId => 9;
    }

    internal class RcPs : RcValuationBase
    {
        public override string DisplayName => "P/S";
        public override int FinVizId => 10;
    }

    internal class RcPb : RcValuationBase
    {
        public override string DisplayName => "P/B";
        public override int FinVizId => 11;
    }

    internal class RcPc : RcValuationBase
    {
        public override string DisplayName => "P/C";
        public override int FinVizId => 12;
    }

    internal class RcPfcf : RcValuationBase
    {
        public override string DisplayName => "P/FCF";
        public override int FinVizId => 13;
    }
}
