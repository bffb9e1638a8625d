/*
 * RSI(14d) column: a double shown as a two-decimal percent.
 */
using System;
using ValbeZa.Internal.Eod.Columns;
using Newtonsoft.Json;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Rsi14 : TechnicalColumnBase
    {
        public override string DisplayName => "RSI(14d)";

        /// <summary>
        /// The same format the technical base gives.
        /// </summary>
        protected override string DgvColumnFormat => "{0:0.00} %";

        /// <summary>
        /// Also matches the base's double type.
        /// </summary>
        protected override Type DgvColumnType => typeof(double);

        public Rsi14()
        {
        }
    }
}
