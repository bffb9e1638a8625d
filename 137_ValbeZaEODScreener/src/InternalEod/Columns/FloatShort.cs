/*
 * Float Short column, parsed as a double from CSV text.
 */
using ValbeZa.Internal.Eod;
using ValbeZa.Internal.Eod.Columns;
using Newtonsoft.Json;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class FloatShort : DoubleColumnBase
    {
        public override string DisplayName => "Float Short";

        /// <summary>
        /// Two decimals with no percent sign appended.
        /// </summary>
        protected override string DgvColumnFormat => "{0:0.00}";

        public FloatShort()
        {
        }
    }
}
