/*
 * Sector column, non-numeric and with a null display name, shown as a link parameter column that
 * takes a share of spare grid width.
 */
using ValbeZa.Controls;
using ValbeZa.EODScreener.InternalEod.Controls;
using ValbeZa.EODScreener.InternalEod.Parameters;
using ValbeZa.Helper;
using System.Windows.Forms;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Sector : Column
    {
        #region Properties
        public override string DisplayName
        {
            get
            {
                return null;
            }
        }
        protected override int DgvColumnWidth => 100;
        protected override bool IsNumericColumn => false;

        #endregion Properties

        /// <summary>
        /// Width 104 is the starting size. In Fill mode, FillWeight 80 sets this column's share of
        /// free width against other fill columns. DgvColumnWidth 100 is not used here.
        /// </summary>
        public override DataGridViewColumn CreateDgvColumn()
        {
            return (DataGridViewColumn)new AlroniaDataGridViewLinkParameterColumn(104)
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                FillWeight = 80f,
                Width = 104
            };
        }
    }
}
