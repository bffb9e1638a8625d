using System.Windows.Forms;

namespace ValbeZa.Controls
{
    /// <summary>
    /// A read-only text column that shows a time; its header can show a text of its own (the clock's current time).
    /// </summary>
    public class DataGridViewDateTimeColumn : AlroniaDataGridViewTextBoxColumn
    {
        public bool ExcludeFromColumnSelectorMenu { get; set; }

        public string Text
        {
            get { return this.HeaderText; }
            set { this.HeaderText = value; }
        }
    }
}
