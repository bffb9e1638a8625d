/*
 * Turns an equity research response into rows of a DataTable and reads single values back out of
 * it as text. FillTable joins earnings entries with instruments and key metrics on instrument id
 * and writes one row per earnings entry. The read methods look up a column by name and return null
 * instead of throwing when the table has no rows or lacks the column. NormalizeText is used on
 * both sides, so names and read-back text have trimmed, single-spaced whitespace.
 */
#pragma warning disable 1591

namespace EconomicCalendar
{
    /// <summary>
    /// Fills the earnings table from an equity research response and reads its cells as text.
    /// </summary>
    internal static class TableFormatter
    {
        #region Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ReadCellText(string columnName, System.Data.DataTable table)
        {
            // Only the first row is read; a DBNull cell is not a string, so it falls through to
            // ToString and yields an empty string rather than null.
            return table.Rows.Count == 0 || !table.Columns.Contains(columnName) ? null : NormalizeText(table.Rows[0][columnName] as string ?? table.Rows[0][columnName].ToString());
        }

        /// <summary>
        /// Adds a row per earnings entry: its date, the instrument's symbol, name and country, the earnings per share
        /// and revenue (actual and forecast), the market phase and the market capitalisation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FillTable(EquityResearch.EquityResearchResponse response, System.Data.DataTable table)
        {
            // Instruments are indexed by id so each earnings entry needs only one lookup; if an id
            // repeats, the later instrument replaces the earlier one, and a null list counts as
            // empty.
            var instruments = new System.Collections.Generic.Dictionary<int, InstrumentData.InstrumentInfo>();
            foreach (var instrument in response.GetEarningsEntries() ?? new System.Collections.Generic.List<InstrumentData.InstrumentInfo>())
                instruments[instrument.Id] = instrument;
            // Key metrics follow the same rule: indexed by instrument id, with the last entry
            // winning.
            var metrics = new System.Collections.Generic.Dictionary<int, KeyMetricsValues.KeyMetrics>();
            foreach (var entry in response.GetKeyMetricsEntries() ?? new System.Collections.Generic.List<KeyMetricsData.KeyMetricsEntry>())
                metrics[entry.InstrumentId] = entry.KeyMetrics;
            // A missing earnings page or list produces no rows.
            foreach (var earnings in response.GetEarningsPage()?.Earnings ?? new System.Collections.Generic.List<EarningsData.EarningsEntry>())
            {
                InstrumentData.InstrumentInfo instrument;
                KeyMetricsValues.KeyMetrics keyMetrics;
                // A failed lookup leaves instrument or keyMetrics null, and the null-conditional
                // reads below then put nulls into the row instead of throwing.
                instruments.TryGetValue(earnings.InstrumentId, out instrument);
                metrics.TryGetValue(earnings.InstrumentId, out keyMetrics);
                // Values are matched to columns by position, so the table must already have ten
                // columns in this order with compatible types. Each boxed value that is null
                // becomes DBNull, the display symbol is used ahead of the plain symbol, and the
                // long name ahead of the short name.
                table.Rows.Add((object)earnings.Date ?? System.DBNull.Value, instrument?.DisplaySymbol ?? instrument?.Symbol,
                    NormalizeText(instrument?.LongName ?? instrument?.ShortName), instrument?.Country,
                    (object)earnings.EpsActual ?? System.DBNull.Value, (object)earnings.EpsForecast ?? System.DBNull.Value,
                    (object)earnings.RevenueActual ?? System.DBNull.Value, (object)earnings.RevenueForecast ?? System.DBNull.Value,
                    earnings.MarketPhase, (object)keyMetrics?.MarketCap ?? System.DBNull.Value);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string FindColumnValue(string columnName, System.Data.DataTable table)
        {
            if (!table.Columns.Contains(columnName))
                return null;
            // Rows are scanned in order, and the first value that is not DBNull and not blank
            // after normalizing is returned; for cells holding null, "  " and " A  B " the result
            // is "A B".
            foreach (System.Data.DataRow row in table.Rows)
                if (!row.IsNull(columnName) && NormalizeText(row[columnName].ToString()).Length > 0)
                    return NormalizeText(row[columnName].ToString());
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string FormatValueForCulture(string columnName, System.Data.DataTable table, System.Globalization.CultureInfo culture)
        {
            // Like ReadCellText this looks only at the first row, but here a DBNull cell returns
            // null.
            if (table.Rows.Count == 0 || !table.Columns.Contains(columnName) || table.Rows[0].IsNull(columnName))
                return null;
            var value = table.Rows[0][columnName] as System.IFormattable;
            // Numbers and dates use the general format of the given culture, so a decimal 1234.5
            // with de-DE gives "1234,5"; any other value uses its plain ToString.
            return value != null ? value.ToString(null, culture) : table.Rows[0][columnName].ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string NormalizeText(string text)
        {
            // Trims both ends and collapses every whitespace run, including tabs and newlines,
            // into one space, so "  Q1\t\tresults \n" becomes "Q1 results"; null passes through
            // unchanged.
            return text == null ? null : System.Text.RegularExpressions.Regex.Replace(text.Trim(), @"\s+", " ");
        }

        #endregion
    }
}
