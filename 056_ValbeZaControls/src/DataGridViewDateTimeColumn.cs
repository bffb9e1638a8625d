using System.Windows.Forms;

namespace ValbeZa.Controls
{
    /// <summary>
    /// A read-only text column that shows a time; its header can show a text of its own (the clock's current time),
    /// painted again at each change (Mono's grid does not repaint a header whose text changes).
    /// </summary>
    public class DataGridViewDateTimeColumn : AlroniaDataGridViewTextBoxColumn
    {
        public bool ExcludeFromColumnSelectorMenu { get; set; }

        public string Text
        {
            get { return this.HeaderText; }
            set { this.HeaderText = value; this.DataGridView?.InvalidateCell(this.HeaderCell); }
        }
    }
}
