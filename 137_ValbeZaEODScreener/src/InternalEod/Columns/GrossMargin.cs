/*
 * GrossMargin financial column, parsed as a double.
 */
using ValbeZa.Internal.Eod.Columns;
using Newtonsoft.Json;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class GrossMargin : FinancialColumnBase
    {
        public override string DisplayName => "GrossMargin";

        /// <summary>
        /// The percent sign is literal and does not scale, so 40 shows as "40.00 %".
        /// </summary>
        protected override string DgvColumnFormat => "{0:0.00} %";

        public GrossMargin()
        {
        }
    }
}
