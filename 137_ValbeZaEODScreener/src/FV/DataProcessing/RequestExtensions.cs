using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using CsvHelper;
using ValbeZa.Helper;

namespace ValbeZa.EODScreener.FV.DataProcessing
{
    /// <summary>
    /// One page of an export: its rows (header left out), how many there are, and how many rows the
    /// server holds for the query in all (its X-Total-Count header).
    /// </summary>
    internal sealed class HtmlCsvParseResult
    {
        public IList<IList<object>> Data { get; set; }

        public int MaxDataCount { get; set; }

        public int ReceivedCount { get; set; }

        public int ParsedCount { get; set; }
    }

    internal static class RequestExtensions
    {
        private static readonly HttpClient Client = new HttpClient();

        /// <summary>
        /// Downloads one CSV page of an export and reads its rows.
        /// </summary>
        public static async Task<HtmlCsvParseResult> ParseHtmlCsvAsync(this HtmlParser parser, Uri uri)
        {
            using (var response = await Client.GetAsync(uri).ConfigureAwait(false))
            {
                var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // A refused export fails with the server's answer (e.g. "Unknown filter ..."), which the screener shows.
                if (!response.IsSuccessStatusCode)
                    throw new HttpRequestException(text);
                var rows = new List<IList<object>>();
                using (var csv = new CsvParser(new StringReader(text), CultureInfo.InvariantCulture))
                {
                    csv.Read();
                    string[] row;
                    while ((row = csv.Read()) != null)
                        rows.Add(row.Cast<object>().ToList());
                }
                var total = response.Headers.TryGetValues("X-Total-Count", out var values) ? int.Parse(values.First()) : rows.Count;
                return new HtmlCsvParseResult { Data = rows, MaxDataCount = rows.Count, ReceivedCount = total };
            }
        }

        /// <summary>
        /// The symbols a screener address names in its t= list.
        /// </summary>
        public static IEnumerable<string> GetAllSymbolsFromUri(this Uri uri)
        {
            var query = uri.Query.TrimStart('?').Split('&').Select(p => p.Split(new[] { '=' }, 2)).FirstOrDefault(p => p[0] == "t" && p.Length == 2);
            return query == null ? Enumerable.Empty<string>() : Uri.UnescapeDataString(query[1]).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public static string EncodeToHtmlParam(this string value) => Uri.EscapeDataString(value);

        public static int IndexOfBy<T, TKey>(this IList<T> list, Func<T, TKey> selector, TKey key)
        {
            for (var i = 0; i < list.Count; i++)
                if (EqualityComparer<TKey>.Default.Equals(selector(list[i]), key))
                    return i;
            return -1;
        }

        public static void Save<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            dictionary[key] = value;
        }
    }
}
