using System.Windows.Forms;

namespace ValbeZa.EODScreener.InternalEod.Controls
{
    internal partial class DataGridViewFilterParameterColumn
    {
        public DataGridViewFilterParameterColumn()
        {
        }

        /// <summary>
        /// A column of filter parameter cells of the given kind.
        /// </summary>
        public DataGridViewFilterParameterColumn(DataGridViewCell cellTemplate)
        {
            CellTemplate = cellTemplate;
        }
    }
}
