/*
 * Instrument column that hands out one shared InstrumentCell as its template and ignores any
 * template assigned to it.
 */
using System.Windows.Forms;

using ValbeZa.Controls;
using Cells.Instrument;
namespace Columns.Instrument
{
    #region InstrumentColumn Class
    internal sealed class InstrumentColumn : DataGridViewInstrumentBaseColumn
    {
        /// <summary>
        /// Static, so every InstrumentColumn returns this same instance.
        /// </summary>
        private static readonly InstrumentCell Template = new InstrumentCell();
        #region Implementation / Override
        /// <summary>
        /// Gets or sets the cell template.
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return Template;
            }
            // Assignments are dropped, so no column can replace its template.
            set
            {
                //Do Nothing
            }
        }
        #endregion
    }
    #endregion
}
