using ValbeZa.EODScreener.FV.DataProcessing;

namespace ValbeZa.EODScreener.FV.Columns
{
    /// <summary>
    /// What an export request and its rows know of a column: its id in the request's column list
    /// (Index, the FinViz id), the field it stands for, and the K/M/B factor of a shortened number.
    /// </summary>
    internal abstract partial class ReportColumn
    {
        public int Index => FinVizId;

        public virtual ScreenerField Column => this is RcTicker ? ScreenerField.Ticker : ScreenerField.Other;

        private System.Windows.Forms.DataGridViewColumn _dgvColumn;

        /// <summary>
        /// This column's grid column, made once by CreateDgvColumn.
        /// </summary>
        public System.Windows.Forms.DataGridViewColumn DgvColumn => _dgvColumn ?? (_dgvColumn = CreateDgvColumn());

        private static double GetMultiplier(ref string str)
        {
            var factor = str.EndsWith("K") ? 1e3 : str.EndsWith("M") ? 1e6 : str.EndsWith("B") ? 1e9 : 1.0;
            if (factor != 1.0)
                str = str.Substring(0, str.Length - 1);
            return factor;
        }
    }
}

namespace ValbeZa.EODScreener.FV.DataProcessing
{
    /// <summary>
    /// The fields the requester groups the export rows by.
    /// </summary>
    internal enum ScreenerField
    {
        Other,
        Ticker,
        Exchange
    }
}
