/*
 * Performance12Months column, using the performance base's percent format.
 */
using System;
using ValbeZa.Internal.Eod.Columns;
using Newtonsoft.Json;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Performance12Months : PerformanceColumnBase
    {
        public override string DisplayName => "Performance12Months";

        /// <summary>
        /// The performance base sets no column type, so this override supplies double.
        /// </summary>
        protected override Type DgvColumnType => typeof(double);

        public Performance12Months()
        {
        }
    }
}
