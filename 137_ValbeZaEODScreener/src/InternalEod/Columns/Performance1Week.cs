/*
 * Performance1Week column: a double shown as a two-decimal percent.
 */
using System;
using ValbeZa.Internal.Eod.Columns;
using Newtonsoft.Json;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Performance1Week : PerformanceColumnBase
    {
        public override string DisplayName => "Performance1Week";

        /// <summary>
        /// Repeats the performance base's format string.
        /// </summary>
        protected override string DgvColumnFormat => "{0:0.00} %";
        /// <summary>
        /// Supplies the double type that the base leaves unset.
        /// </summary>
        protected override Type DgvColumnType => typeof(double);

        public Performance1Week()
        {
        }
    }
}
