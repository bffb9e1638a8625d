/*
 * Float column, parsed as a double from CSV text.
 */
using ValbeZa.Internal.Eod;
using ValbeZa.Internal.Eod.Columns;
using ValbeZa.Plugins;
using CsvHelper;
using Newtonsoft.Json;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Float : DoubleColumnBase
    {
        public override string DisplayName => "Float";

        /// <summary>
        /// Two decimals with no percent sign, so 3 shows as "3.00".
        /// </summary>
        protected override string DgvColumnFormat => "{0:0.00}";

        public Float()
        {
        }
    }
}
