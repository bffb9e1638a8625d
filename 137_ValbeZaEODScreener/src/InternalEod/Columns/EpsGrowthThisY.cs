/*
 * Declares a ValuationColumnBase column whose Name and DisplayName are both "EPS/TY", shown by
 * "0.##" with up to two decimals.
 */
using System.Windows.Forms;
using ValbeZa.Internal.Eod.Columns;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class EpsGrowthThisY : ValuationColumnBase
    {
        public override string Name => "EPS/TY";
        public override string DisplayName => "EPS/TY";
        protected override string DgvColumnFormat => "0.##";
    }
}
