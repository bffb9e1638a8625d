/*
 * Exchange column with a null display name. The inherited builder makes it an 80-wide double
 * column with N2 format, and CausesFormat is false because it is not numeric.
 */
using ValbeZa.Controls;
using ValbeZa.EODScreener.InternalEod.Controls;
using ValbeZa.EODScreener.InternalEod.Parameters;
using ValbeZa.Helper;
using System.Windows.Forms;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Exchange : Column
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
        #endregion Properties
    }
}
