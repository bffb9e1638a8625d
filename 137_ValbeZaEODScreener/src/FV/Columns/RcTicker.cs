/*
 * Defines the left-aligned "Ticker" column at id 1, a fixed 60-pixel link-style column that holds
 * the raw ticker string.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.FV.Columns
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    class RcTicker : ReportColumn
    {
        public override string DisplayName => "Ticker";

        public override int FinVizId => 1;

        protected override DataGridViewAutoSizeColumnMode DgvColumnAutoSizeMode =>
            DataGridViewAutoSizeColumnMode.None;

        protected override int DgvColumnWidth => 60;

        protected override bool IsNumericColumn => false;

        protected override Type DgvColumnType => typeof(DataGridViewUrlColumn);

        public override DataGridViewColumn CreateDgvColumn()
        {
            // The casts rely on the base having built the column from DgvColumnType. All three
            // link colours are set to black, so the ticker looks like plain text whether it is
            // unvisited, active or visited.
            var clm = base.CreateDgvColumn();
            ((DataGridViewUrlColumn)clm).LinkColor =
                ((DataGridViewUrlColumn)clm).ActiveLinkColor =
                ((DataGridViewUrlColumn)clm).VisitedLinkColor = System.Drawing.Color.Black;
            return clm;
        }

        /// <summary>
        /// An empty override, so clicking a ticker's link content does nothing.
        /// </summary>
        public override void OnCellContentClick(DataGridViewCell cell)
        {
        }
    }
}
