/*
 * Column template on SimplyStandartColumnBase that reports its grid column as editable and hides
 * that flag from property grids; CreateDataGridViewColumn returns null rather than a
 * DataGridViewColumn.
 */
namespace ValbeZa.API
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    
    /// <summary>
    /// DateTime Basic Column
    /// </summary>
    public sealed class DateTimeColumnTemplate : SimplyStandartColumnBase
    {
        [Browsable(false)]
        public override bool IsDataGridViewColumnEditable
        {
            get
            {
                return true;
            }
        }
        
        public override DataGridViewColumn CreateDataGridViewColumn()
        {
            return null;
        }
    }
}
