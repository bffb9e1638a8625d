/*
 * Turns CSV text into a double, trying the current culture first, then the invariant one, and
 * giving null when both fail.
 */
using ValbeZa.Internal.Eod;
using ValbeZa.Internal.Eod.Columns;
using CsvHelper;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.InternalEod.Columns
{
    internal abstract class DoubleColumnBase : Column
    {
        public override object ParseData(ICore core, IList<ValbeZa.Internal.Eod.Columns.Column> columns, ValbeZa.Internal.Eod.Columns.Column column, CsvReader reader, string data)
        {
            var d = 0.0;
            // Thousands separators are refused here, so "1.5" under a culture that groups with "."
            // fails instead of reading as 15.
            if (Double.TryParse(data, NumberStyles.Any & ~NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out d))
            {
                return d;
            }

            // The invariant retry then reads that text as 1.5.
            return Double.TryParse(data, NumberStyles.Any, CultureInfo.InvariantCulture, out d)
                ? d
                : (double?) null;
        }
    }
}
