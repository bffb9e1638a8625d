/*
 * Company column, non-numeric and with a null display name, shown as a link parameter column
 * instead of through the inherited builder.
 */
using ValbeZa.Controls;
using ValbeZa.EODScreener.InternalEod.Controls;
using ValbeZa.EODScreener.InternalEod.Parameters;
using ValbeZa.Helper;
using System.Windows.Forms;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Company : Column
    {
        #region Properties
        public override string DisplayName
        {
            get
            {
                return null;
            }
        }
        protected override bool IsNumericColumn => false;
        protected override int DgvColumnWidth
        {
            get
            {
                return 0;
            }
        }
        #endregion Properties

        /// <summary>
        /// The column is built directly here, so DgvColumnWidth and IsNumericColumn do not affect
        /// it. It gets width 104 and fill weight 80.
        /// </summary>
        public override DataGridViewColumn CreateDgvColumn()
        {
            return (DataGridViewColumn)new AlroniaDataGridViewLinkParameterColumn(104)
            {
                FillWeight = 80f,
                Width = 104
            };
        }
    }
}
