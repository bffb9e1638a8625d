/*
 * Industry column with a null display name. The inherited method builds a double column whose
 * constructor receives width 0. Being non-numeric, it has CausesFormat false, and the N2 format
 * still applies.
 */
using ValbeZa.Controls;
using ValbeZa.EODScreener.InternalEod.Controls;
using ValbeZa.EODScreener.InternalEod.Parameters;
using ValbeZa.Helper;
using System.Windows.Forms;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Industry : Column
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
    }
}
