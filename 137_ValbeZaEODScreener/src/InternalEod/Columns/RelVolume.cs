/*
 * Declares the RelVolume column, where "0.00##" keeps two to four decimals: 1.2 shows as 1.20 and
 * 0.123456 as 0.1235.
 */
using System.Windows.Forms;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class RelVolume : DoubleColumnBase
    {
        public override string DisplayName => "RelVolume";
        protected override string DgvColumnFormat => "0.00##";
    }
}
