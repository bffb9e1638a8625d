using System;
using System.Windows.Forms;

namespace ValbeZa.EODScreener.Grid
{
    internal sealed partial class EodDataGridView
    {
        /// <summary>
        /// The style of the header row.
        /// </summary>
        public DataGridViewCellStyle HeadRowStyle
        {
            get => ColumnHeadersDefaultCellStyle;
            set => ColumnHeadersDefaultCellStyle = value;
        }

        /// <summary>
        /// The style of the rows.
        /// </summary>
        public DataGridViewCellStyle RowStyle
        {
            get => RowsDefaultCellStyle;
            set => RowsDefaultCellStyle = value;
        }

        /// <summary>
        /// Whether the grid shows its captions in the user's language.
        /// </summary>
        public bool Localize { get; set; }

        /// <summary>
        /// How the rows are grouped.
        /// </summary>
        public EodGroupProvider GroupProvider { get; set; }

        public EodGroupProvider GetEodGroupProvider() => new EodGroupProvider();

        /// <summary>
        /// Raised when a column is shown or hidden.
        /// </summary>
        public event EventHandler VisibleColumnsChanged;

        protected override void OnColumnStateChanged(DataGridViewColumnStateChangedEventArgs e)
        {
            base.OnColumnStateChanged(e);
            if (e.StateChanged == DataGridViewElementStates.Visible)
                VisibleColumnsChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The field the grid's rows are grouped by; none when null.
    /// </summary>
    internal sealed class EodGroupProvider
    {
        public string GroupedBy { get; set; }
    }
}
