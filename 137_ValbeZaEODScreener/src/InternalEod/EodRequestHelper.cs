using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.EODScreener.InternalEod.Columns;
using ValbeZa.EODScreener.InternalEod.Parameters;

namespace ValbeZa.EODScreener
{
    /// <summary>
    /// Single-symbol requests to the screener's server.
    /// </summary>
    internal static class EodRequestHelper
    {
        /// <summary>
        /// The symbol's row of the fundamentals columns, by column id, from the screener plug-in's server; null when
        /// the plug-in is not loaded or the server has no row for the symbol.
        /// </summary>
        public static async Task<IDictionary<string, object>> GetDataRow(string symbol, CancellationToken cancellationToken)
        {
            var manager = PluginEntryPoint.Core?.EODScreener as ScreenerManager;
            if (manager == null)
                return null;
            var columns = new Columns(true).Cast<ValbeZa.Internal.Eod.Columns.Column>().ToList();
            var list = await manager.LoadDataAsync(columns, symbol, new FilterParametersSet(), null, null, cancellationToken);
            if (list.Count < 2)
                return null;
            var header = list[0].Select(c => c.ToString()).ToList();
            return header.Select((name, i) => new { name, value = i < list[1].Count ? list[1][i] : null })
                .GroupBy(e => e.name).ToDictionary(g => g.Key, g => g.First().value);
        }
    }
}
