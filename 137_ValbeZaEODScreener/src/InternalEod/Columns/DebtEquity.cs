/*
 * Financial column headed DebtEquity.
 */
using ValbeZa.Internal.Eod.Columns;
using Newtonsoft.Json;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class DebtEquity : FinancialColumnBase
    {
        public override string DisplayName => "DebtEquity";

        /// <summary>
        /// The percent sign sits outside the brace, so 12.5 shows as "12.50 %" and is not scaled.
        /// </summary>
        protected override string DgvColumnFormat => "{0:0.00} %";

        public DebtEquity()
        {
        }
    }
}
