/*
 * LongTermDebtEquity financial column, parsed as a double.
 */
using ValbeZa.Internal.Eod.Columns;
using Newtonsoft.Json;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class LongTermDebtEquity : FinancialColumnBase
    {
        public override string DisplayName => "LongTermDebtEquity";

        /// <summary>
        /// Literal percent text follows the brace, so 0.8 shows as "0.80 %" without scaling.
        /// </summary>
        protected override string DgvColumnFormat => "{0:0.00} %";

        public LongTermDebtEquity()
        {
        }
    }
}
