/*
 * Beta(180d) column, parsed as a double through the technical base.
 */
using ValbeZa.Internal.Eod.Columns;
using Newtonsoft.Json;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Beta : TechnicalColumnBase
    {
        public override string DisplayName => "Beta(180d)";

        /// <summary>
        /// Replaces the base's percent format, so 1.2 shows as "1.20".
        /// </summary>
        protected override string DgvColumnFormat => "{0:0.00}";

        public Beta()
        {
        }
    }
}
