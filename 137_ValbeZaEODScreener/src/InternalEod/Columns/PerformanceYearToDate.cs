/*
 * PerformanceYearToDate column, using the performance base's percent format.
 */
using System;
using ValbeZa.Internal.Eod.Columns;
using Newtonsoft.Json;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal class PerformanceYearToDate : PerformanceColumnBase
    {
        public override string DisplayName => "PerformanceYearToDate";

        /// <summary>
        /// The performance base sets no column type, so this override supplies double.
        /// </summary>
        protected override Type DgvColumnType => typeof(double);

        public PerformanceYearToDate()
        {
        }
    }
}
