#pragma warning disable 1591

namespace EconomicCalendar
{
    /// <summary>
    /// Every member here is an empty body that returns null or does nothing, so callers must cope
    /// with null text and with a table left as it was passed in.
    /// </summary>
    internal static class TableFormatter
    {
        #region Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ReadCellText(string columnName, System.Data.DataTable table)
        {
            return default(string);
        }

        /// <summary>
        /// The response is not read and the table is not touched, so no rows or columns are added.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void FillTable(EquityResearch.EquityResearchResponse response, System.Data.DataTable table)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string FindColumnValue(string columnName, System.Data.DataTable table)
        {
            return default(string);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string FormatValueForCulture(string columnName, System.Data.DataTable table, System.Globalization.CultureInfo culture)
        {
            return default(string);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string NormalizeText(string text)
        {
            return default(string);
        }

        #endregion
    }
}
