using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Internal.Eod.DataProcessing;
using ValbeZa.Internal.Eod.ScreenerApi;
using ValbeZa.Plugins;
using FilterParametersSet = ValbeZa.EODScreener.InternalEod.Parameters.FilterParametersSet;

namespace ValbeZa.EODScreener
{
    /// <summary>
    /// The screener's requests to its server, its licence step and its work on the GUI's thread.
    /// </summary>
    public sealed partial class ScreenerManager
    {
        /// <summary>
        /// The screener server's address where the client configuration names no service of the supported
        /// API version: appSettings "EodScreener.Host" of the program's configuration (by default this
        /// machine's port 8931).
        /// </summary>
        internal static string Host = ConfigurationManager.AppSettings["EodScreener.Host"] ?? "http://127.0.0.1:8931/";

        internal Uri EodServiceUri
        {
            get
            {
                var service = Core?.ConfigurationManager?.GetConfiguration()?.ValbeZa?.EodScreener?.GetService(ApiHelper.SupportedApiVersion);
                return service?.Location ?? new Uri(Host);
            }
        }

        /// <summary>
        /// Downloads the rows of the symbols ("all" or a comma separated list) that meet the parameters, with
        /// the given columns; the first row holds the columns' ids.
        /// </summary>
        private async Task<Tuple<DownloadDataResult, IList<IList<object>>>> LoadDataChunkAsync(
            IList<ValbeZa.Internal.Eod.Columns.Column> visibleColumns,
            FilterParametersSet @params,
            string symbols,
            object filteringParams,
            RequestDataHandler onDataIncome,
            RequestProgressChanged onProgressChanged,
            CancellationToken cancellationToken)
        {
            var names = (symbols ?? string.Empty).Split(new[] { ',', ' ', ';' }, StringSplitOptions.RemoveEmptyEntries);
            var instruments = names.Length == 0 || names.Any(n => string.Equals(n, "all", StringComparison.OrdinalIgnoreCase))
                ? null
                : names.Select(n => (IInstrument)new Instrument(Core) { Symbol = n.ToUpperInvariant() }).ToList();
            var request = new Request(Core, visibleColumns, @params, instruments, EodServiceUri);
            var result = await new Requester(Core, onDataIncome, onProgressChanged).DownloadDataAsync(request, cancellationToken).ConfigureAwait(false);
            if (result != null && !result.IsSuccessful)
                throw new InvalidOperationException($"The screener's server answered {(int)result.StatusCode}: {result.RawResponse}");
            return Tuple.Create(result, request.Data);
        }

        /// <summary>
        /// The screener loads only behind the core's licence validator.
        /// </summary>
        private void EnsureSuccessfulLicense()
        {
            if (Core?.LicenseValidator == null)
                throw new InvalidOperationException("The EOD screener needs the licence validator.");
        }

        /// <summary>
        /// A closed screener is no longer part of the workspace.
        /// </summary>
        internal void RemoveScreener(InternalEod.Controls.CtlEodScreener screener)
        {
            lock (_eodScreeners)
                _eodScreeners.Remove(screener);
        }

        internal void RemoveScreener(FV.CtlFinVizScreener screener)
        {
            lock (_finVizScreeners)
                _finVizScreeners.Remove(screener);
        }

        private T ExecuteOnRender<T>(Func<T> func)
        {
            var gui = Core?.GuiManager;
            return gui != null && gui.InvokeRequired ? (T)gui.Invoke(func, new object[0]) : func();
        }
    }
}
