/*
 * Grid column whose cell template is a DataGridViewTimeFrameCell, so the cells of new rows in this
 * column edit time frames.
 */
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.API;
using Font = System.Drawing.Font;

namespace ValbeZa.Controls
{
    public sealed class DataGridViewTimeFrameColumn : ValbeZa.Controls.AlroniaDataGridViewComboBoxColumn
    {

        #region Constructor

        public DataGridViewTimeFrameColumn() : base()
        {
            this.CellTemplate = new DataGridViewTimeFrameCell();
        }
        
        #endregion
    }
}
