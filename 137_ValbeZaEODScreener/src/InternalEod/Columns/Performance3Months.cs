/*
 * Performance3Months column, using the performance base's percent format.
 */
using System;
using ValbeZa.Internal.Eod.Columns;
using Newtonsoft.Json;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class Performance3Months : PerformanceColumnBase
    {
        public override string DisplayName => "Performance3Months";

        /// <summary>
        /// The performance base sets no column type, so this override supplies double.
        /// </summary>
        protected override Type DgvColumnType => typeof(double);

        public Performance3Months()
        {
        }
    }
}
