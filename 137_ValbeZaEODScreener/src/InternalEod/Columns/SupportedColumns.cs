using System.Windows.Forms;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    /// <summary>
    /// The columns every screener server answers, one instance each.
    /// </summary>
    internal static class SupportedColumns
    {
        public static readonly Column Symbol = new Symbol();
        public static readonly Column Description = new ServerColumn("Description", "Description", false);
        public static readonly Column Country = new ServerColumn("Country", "Country", false);
        public static readonly Column Currency = new ServerColumn("Currency", "Currency", false);
        public static readonly Column Date = new ServerColumn("Date", "Date", false);
        public static readonly Column Open = new Open();
        public static readonly Column High = new High();
        public static readonly Column Low = new Low();
        public static readonly Column Close = new ServerColumn("Close", "Close", true);
        public static readonly Column Volume = new Volume();
        public static readonly Column Change = new Change();
        public static readonly Column ChangePercent = new ServerColumn("ChangePercent", "Change %", true);
    }

    /// <summary>
    /// A column known by its server id and caption alone: a number or a text.
    /// </summary>
    internal sealed class ServerColumn : DoubleColumnBase
    {
        private readonly string _id;
        private readonly string _displayName;
        private readonly bool _isNumeric;

        public ServerColumn(string id, string displayName, bool isNumeric)
        {
            _id = id;
            _displayName = displayName;
            _isNumeric = isNumeric;
        }

        public override string Id => _id;

        public override string DisplayName => _displayName;

        protected override bool IsNumericColumn => _isNumeric;

        protected override System.Type DgvColumnType => _isNumeric ? base.DgvColumnType : typeof(DataGridViewTextBoxColumn);

        public override object ParseData(Plugins.ICore core, System.Collections.Generic.IList<ValbeZa.Internal.Eod.Columns.Column> columns,
            ValbeZa.Internal.Eod.Columns.Column column, CsvHelper.CsvReader reader, string data)
        {
            return _isNumeric ? base.ParseData(core, columns, column, reader, data) : data;
        }
    }

    /// <summary>
    /// The latest news headline of the instrument.
    /// </summary>
    internal sealed class NewsHeadline : Column
    {
        public override string DisplayName => "News";

        protected override bool IsNumericColumn => false;

        protected override System.Type DgvColumnType => typeof(DataGridViewTextBoxColumn);
    }

    /// <summary>
    /// The market capitalisation net of debt (pro screens only).
    /// </summary>
    internal sealed class NetMarketCap : DoubleColumnBase
    {
        public override string DisplayName => "Net Market Cap";
    }

    internal abstract partial class Column
    {
        /// <summary>
        /// Adds this column's grid column, named by Name and headed by DisplayName, to the grid.
        /// </summary>
        public void AddColumn(DataGridView dgv)
        {
            var dgvColumn = CreateDgvColumn();
            if (dgvColumn == null)
                return;
            dgvColumn.Name = Name;
            dgvColumn.HeaderText = DisplayName ?? Name;
            dgvColumn.Visible = IsVisible;
            dgvColumn.Tag = this;
            dgv.Columns.Add(dgvColumn);
        }
    }
}
