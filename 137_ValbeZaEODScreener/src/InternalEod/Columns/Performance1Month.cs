/*
 * Performance1Month column, using the performance base's percent format.
 */
using System;
using ValbeZa.Internal.Eod.Columns;
using Newtonsoft.Json;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Performance1Month : PerformanceColumnBase
    {
        public override string DisplayName => "Performance1Month";

        /// <summary>
        /// The performance base sets no column type, so this override supplies double.
        /// </summary>
        protected override Type DgvColumnType => typeof(double);

        public Performance1Month()
        {
        }
    }
}
