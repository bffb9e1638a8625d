/*
 * Declares the Volume column, displayed as "CurrVolume" and formatted "N0" with grouped digits and
 * no decimals.
 */
using System.Windows.Forms;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Volume : DoubleColumnBase
    {
        protected override string DgvColumnFormat => "N0";
        public override string DisplayName => "CurrVolume";
    }
}
