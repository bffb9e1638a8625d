/*
 * NetProfitMargin financial column, parsed as a double.
 */
using ValbeZa.Internal.Eod.Columns;
using Newtonsoft.Json;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class NetProfitMargin : FinancialColumnBase
    {
        public override string DisplayName => "NetProfitMargin";

        /// <summary>
        /// Adds a literal percent sign without scaling, so 15 shows as "15.00 %".
        /// </summary>
        protected override string DgvColumnFormat => "{0:0.00} %";

        public NetProfitMargin()
        {
        }
    }
}
