/*
 * Atr '14 column: a double shown with two decimals.
 */
using System;
using ValbeZa.Internal.Eod.Columns;
using Newtonsoft.Json;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Atr14 : TechnicalColumnBase
    {
        public override string DisplayName => "Atr '14";

        /// <summary>
        /// Drops the base's percent sign, so 2.345 shows as "2.35".
        /// </summary>
        protected override string DgvColumnFormat => "{0:0.00}";

        protected override Type DgvColumnType => typeof(double);

        public Atr14()
        {
        }
    }
}
