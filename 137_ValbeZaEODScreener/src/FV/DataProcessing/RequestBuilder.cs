/*
 * Builds the screener export URL for one request. The enum overload refuses Custom and converts
 * the kind to its code. The string overload builds a throwaway screener.ashx address only to pull
 * symbols out of filterInstrument and returns them through out. The private overload then builds
 * the export.ashx URL from the code, the filter abbreviations, the column indexes and an optional
 * start record, and adds any symbols found in that URL to the same set. Host is read once from
 * settings, with a public default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using ValbeZa.API;
using ValbeZa.EODScreener.FV.Columns;
using ValbeZa.EODScreener.FV.Parameters;
using ValbeZa.Plugins;
using ValbeZa.UserSettings;

namespace ValbeZa.EODScreener.FV.DataProcessing
{
    internal sealed class RequestBuilder
    {
        private readonly ICore core;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RequestBuilder(ICore core)
        {
            if (core == null)
                throw new ArgumentNullException(nameof(core));

            this.core = core;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Uri ConstructRequestUrl(ScreenerDataType dataType, FilterParametersSet parameters, string filterInstrument, IEnumerable<ReportColumn> columns, int? startRecord, out HashSet<string> instruments)
        {
            // Custom has no fixed view code, so callers must use the string overload with their
            // own code.
            if (dataType == ScreenerDataType.Custom)
                throw new ArgumentException(@"Using constants for Custom data type is prohibited", nameof(dataType));

            return ConstructRequestUrl(DataTypesHelper.ConvertDataType(dataType), parameters, filterInstrument, columns, startRecord, out instruments);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Uri ConstructRequestUrl(string dataType, FilterParametersSet parameters, string filterInstrument, IEnumerable<ReportColumn> columns, int? startRecord, out HashSet<string> instruments)
        {
            #region Exceptions

            if (dataType == null) throw new ArgumentNullException(nameof(dataType));
            if (parameters == null) throw new ArgumentNullException(nameof(parameters));
            if (filterInstrument == null) throw new ArgumentNullException(nameof(filterInstrument));

            #endregion

            // This address is only input to GetAllSymbolsFromUri and is never returned.
            string urlStr = string.Format(Host + "screener.ashx?v={0}&o={1}",
                dataType,
                filterInstrument);

            // A new set is made on every call, so each caller gets its own set of symbols.
            instruments = new HashSet<string>(new Uri(urlStr).GetAllSymbolsFromUri());

            return ConstructRequestUrl(dataType, parameters, instruments, columns, startRecord);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Uri ConstructRequestUrl(string dataType, FilterParametersSet parameters, HashSet<string> filterSymbols, IEnumerable<ReportColumn> columns, int? startRecord)
        {
            #region Exceptions

            if (dataType == null) throw new ArgumentNullException(nameof(dataType));
            if (parameters == null) throw new ArgumentNullException(nameof(parameters));
            if (filterSymbols == null) throw new ArgumentNullException(nameof(filterSymbols));
            if (columns == null) throw new ArgumentNullException(nameof(columns));

            #endregion

            // Each filter abbreviation is HTML-param encoded and lower-cased, and the filters keep
            // the order GetAllParameters gives them.
            var arguments = new List<string>();
            foreach (var parameter in parameters.GetAllParameters())
                arguments.Add(parameter.FilterAbbr.EncodeToHtmlParam().ToLower());

            // Indexes keep the order of columns, which sets the column order of the export;
            // indexes 1, 2 and 65 give c=1,2,65.
            var columnIndexes = new List<string>();
            foreach (var column in columns)
                columnIndexes.Add(column.Index.ToString());

            var filtersString = string.Join(",", arguments);
            var columnsOrdString = string.Join(",", columnIndexes);

            // The r part is added only when startRecord has a value; 21 appends &r=21.
            var uri = new Uri(Host + $@"export.ashx?v={dataType}&f={filtersString}&c={columnsOrdString}" + (startRecord.HasValue ? "&r=" + startRecord.Value : ""));

            var allSymbolsFromUri = uri.GetAllSymbolsFromUri();

            // A null result adds nothing, and the set keeps the symbols from filterInstrument.
            if (allSymbolsFromUri != null)
                filterSymbols.UnionWith(allSymbolsFromUri);

            return uri;

        }

        /// <summary>
        /// The screener's address: appSettings FinViz.Host of the program's configuration file.
        /// </summary>
        internal static string Host = SettingsUtil.GetValue(SettingCategory.Misc, "FinViz", "Host", "https://finviz.com/");

        [MethodImpl(MethodImplOptions.NoInlining)]
		// ReSharper disable once UnusedMember.Local
        private Task<string> GetColumnOrderSetting()
        {
	        return SettingsUtil.GetValueAsync<string>(SettingCategory.Misc, "FinViz", "ColumnsOrder", null);
        }

    }
}
