// Stand-in for the SolvaRaLib_MarketData plug-in's fundamental data loader. The plug-in fetches
// fundamentals from its market-data service, which cannot be reached here: this stand-in has no
// data source, so every load completes with no values.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Plugins;

namespace ValbeZa.Custom.Indicators.Fundamentals
{
    public sealed class FundamentalDataLoader
    {
        public static FundamentalDataLoader Instance { get; } = new FundamentalDataLoader();

        private FundamentalDataLoader()
        {
        }

        /// <summary>
        /// The values of the given fundamental indicator for the instrument from fromDate on.
        /// </summary>
        public Task<IEnumerable<FundamentalIndicatorValue>> LoadIndicatorValuesAsync(IInstrument instrument,
            FinancialPeriod? financialPeriod, DateTime fromDate, string indicatorId, bool canSaveToCache,
            CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return Task.FromResult(Enumerable.Empty<FundamentalIndicatorValue>());
        }
    }
}
