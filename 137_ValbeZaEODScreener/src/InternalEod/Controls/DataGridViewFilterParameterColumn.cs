using ValbeZa.Controls;

namespace ValbeZa.EODScreener.InternalEod.Controls
{
    /// <summary>
    /// Marker type; Column.CreateDgvColumn checks for it by type.
    /// </summary>
    internal partial class DataGridViewFilterParameterColumn : AlroniaDataGridViewComboBoxColumn
    {
    }
}
