namespace ValbeZa.API.Backtesting
{
    #region Using Directives

    using System.Collections.Generic;
    using System.IO;
    using ValbeZa.Helper;
    using ValbeZa.Plugins;
    using ValbeZa.Plugins.Backtesting;
    using ValbeZa.API.Backtesting.DataStores;
    using ValbeZa.Plugins.Features;
    using ValbeZa.Plugins.Utils;

    using static ValbeZa.Plugins.Backtesting.BacktestingDataSourceType;
    #endregion

    /// <summary>
    /// Backtesting runner provider
    /// </summary>
    internal sealed class BacktestRunnerProvider
    {
        /// <summary>
        /// Parameters for files data source
        /// </summary>
        internal sealed class FilesSourceParameters
        {
            /// <summary>
            /// Files storage root path
            /// </summary>
            public string Path { get; set; }
            /// <summary>
            /// Time frame of data in files
            /// </summary>
            public ITimeFrame FileTimeFrame { get; set; }
        }

        /// <summary>
        /// Caches of datafeed stores are kept per instrument so that repeated requests reuse one
        /// store.
        /// </summary>
        private readonly ICore _core;
        private IDateTimeRange _dateTimeRange;
        private ITimeFrame _timeFrame;
        private readonly Dictionary<IInstrument, DatafeedBarsDataStore> _barsDataStores;
        private readonly Dictionary<IInstrument, DatafeedTicksDataStore> _ticksDataStores;

        /// <summary>
        /// Initializes a new <see cref="BacktestRunnerProvider"/>.
        /// </summary>
        public BacktestRunnerProvider(ICore core)
        {
        }

        /// <summary>
        /// Create the runner.
        /// </summary>
        public BacktestRunner CreateRunner(IStrategy strategy, IBacktestingSettings settings, BacktestingDataSourceType dataSource,
                                           IEnumerable<IInstrument> instruments, ITimeFrame timeFrame, FilesSourceParameters filesSourceParameters)
        {
            // Returns null for every input, so callers must check the result before running it.
            return null;
        }

        /// <summary>
        /// Intended to derive the test date range from the settings and time frame; it currently
        /// does nothing, so _dateTimeRange and _timeFrame stay unset.
        /// </summary>
        void InitializeRange(IBacktestingSettings settings, ITimeFrame timeFrame)
        {
        }

        /// <summary>
        /// Returns null; nothing is added to _barsDataStores.
        /// </summary>
        DatafeedBarsDataStore GetBarsDataStore(IInstrument instrument)
        {
            return default(DatafeedBarsDataStore);
        }

        /// <summary>
        /// Returns null; nothing is added to _ticksDataStores.
        /// </summary>
        DatafeedTicksDataStore GetTicksDataStore(IInstrument instrument)
        {
            return default(DatafeedTicksDataStore);
        }
    }
}
