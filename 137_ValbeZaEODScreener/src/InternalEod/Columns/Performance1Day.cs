/*
 * Performance1Day column: a double shown as a two-decimal percent.
 */
using System;
using ValbeZa.Internal.Eod.Columns;
using Newtonsoft.Json;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Performance1Day : PerformanceColumnBase
    {
        public override string DisplayName => "Performance1Day";

        /// <summary>
        /// Matches the base's format.
        /// </summary>
        protected override string DgvColumnFormat => "{0:0.00} %";
        /// <summary>
        /// Needed because the performance base gives no column type.
        /// </summary>
        protected override Type DgvColumnType => typeof(double);

        public Performance1Day()
        {
        }
    }
}
