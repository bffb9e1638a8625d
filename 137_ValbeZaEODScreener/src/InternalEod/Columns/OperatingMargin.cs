/*
 * OperatingMargin financial column, parsed as a double.
 */
using ValbeZa.Internal.Eod.Columns;
using Newtonsoft.Json;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class OperatingMargin : FinancialColumnBase
    {
        public override string DisplayName => "OperatingMargin";

        /// <summary>
        /// The percent sign is appended text only, so 22.1 shows as "22.10 %".
        /// </summary>
        protected override string DgvColumnFormat => "{0:0.00} %";

        public OperatingMargin()
        {
        }
    }
}
