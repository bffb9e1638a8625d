namespace ValbeZa.Controls
{
    /// <summary>
    /// Link column of the given width.
    /// </summary>
    public class AlroniaDataGridViewLinkParameterColumn : AlroniaDataGridViewLinkColumn
    {
        public AlroniaDataGridViewLinkParameterColumn() : this(80)
        {
        }

        public AlroniaDataGridViewLinkParameterColumn(int width)
        {
            Width = width;
        }
    }
}
