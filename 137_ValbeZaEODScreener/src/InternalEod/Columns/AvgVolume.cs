/*
 * Declares the AvgVolume column on DoubleColumnBase, formatted "N0": grouped digits and no
 * decimals, so 1234.6 shows as 1,235.
 */
using System.Windows.Forms;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class AvgVolume : DoubleColumnBase
    {
        public override string DisplayName => "AvgVolume";
        protected override string DgvColumnFormat => "N0";
    }
}
