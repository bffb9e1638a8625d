/*
 * Screener plug-in that keeps named presets under string keys, resolves a preset or a signal to
 * instruments through callbacks, and fetches earnings dates, dividend dates, recent fundamentals
 * and fundamental indicator values asynchronously.
 */
namespace ValbeZa.Plugins
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    public interface IEODScreener : IPlugin
    {
        /// <summary>
        /// Preset names grouped under string keys; ILookup offers no way to change them, so
        /// renaming goes through RenamePreset.
        /// </summary>
        ILookup<string, string> Presets { get; }

        event EventHandler PresetsChanged;

        void RenamePreset(string oldName, string newName);

        /// <summary>
        /// The callback takes both the instruments and an exception, one channel for results and
        /// failures.
        /// </summary>
        void AsyncGetInstruments4Preset
            (string category, string presetName, Action<IEnumerable<IInstrument>, Exception> callback);

        void AsyncGetInstruments4Signal(string signal, Action<IEnumerable<IInstrument>, Exception> callback);

        /// <summary>
        /// Omitted period and dates default to null and the token to default, so a caller can ask
        /// for earnings without any bounds.
        /// </summary>
        Task<IEnumerable<DateTime>> GetEarningsAsync
            (IInstrument instrument,
             FinancialPeriod? financialPeriod = null,
             DateTime? fromDate = null,
             DateTime? toDate = null,
             CancellationToken cancellationToken = default);

        Task<IEnumerable<DateTime>> GetDividendsAsync(IInstrument instrument, DateTime? fromDate = null, DateTime? toDate = null, CancellationToken cancellationToken = default);

        Task<IDictionary<string, object>> GetRecentFundamentalsAsync
            (IInstrument instrument, IEnumerable<string> columns, CancellationToken cancellationToken);

        Task<IEnumerable<FundamentalIndicatorValue>> GetFundamentalIndicatorAsync
            (GetFundamentalIndicatorParams getFundamentalIndicatorParams, CancellationToken cancellationToken = default);
    }
}
