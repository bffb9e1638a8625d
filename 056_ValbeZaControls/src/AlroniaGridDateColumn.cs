using System.Windows.Forms;

namespace ValbeZa.Controls
{
    /// <summary>
    /// Text column of the given width that shows its dates in the short date form.
    /// </summary>
    public class AlroniaGridDateColumn : DataGridViewTextBoxColumn
    {
        public AlroniaGridDateColumn() : this(80)
        {
        }

        public AlroniaGridDateColumn(int width)
        {
            Width = width;
            DefaultCellStyle.Format = "d";
        }
    }
}
