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
            _core = core;
            _barsDataStores = new Dictionary<IInstrument, DatafeedBarsDataStore>();
            _ticksDataStores = new Dictionary<IInstrument, DatafeedTicksDataStore>();
        }

        /// <summary>
        /// Create the runner.
        /// </summary>
        public BacktestRunner CreateRunner(IStrategy strategy, IBacktestingSettings settings, BacktestingDataSourceType dataSource,
                                           IEnumerable<IInstrument> instruments, ITimeFrame timeFrame, FilesSourceParameters filesSourceParameters)
        {
            InitializeRange(settings, timeFrame);
            Backtester.DataStoreCreateCallback dataStoreCreateCallback;
            switch (dataSource)
            {
                case FileWithBars:
                    // The file itself, or the instrument's file (its symbol, .csv) under the root path.
                    dataStoreCreateCallback = backtester =>
                    {
                        var instrument = (IInstrument)backtester.Strategy.Tag;
                        return new FileBarsDataStore(_core, GetFilePath(filesSourceParameters, instrument), instrument, filesSourceParameters.FileTimeFrame ?? _timeFrame);
                    };
                    break;
                case FileWithTicks:
                    // The ticks build the bars of the run's time frame.
                    dataStoreCreateCallback = backtester => new FileTicksDataStore(_core, GetFilePath(filesSourceParameters, (IInstrument)backtester.Strategy.Tag));
                    break;
                default:
                    // A tick time frame replays the datafeed's ticks, any other its bars.
                    if (timeFrame.Periodicity == DatafeedHistoryPeriodicity.Tick)
                        dataStoreCreateCallback = backtester => GetTicksDataStore((IInstrument)backtester.Strategy.Tag);
                    else
                        dataStoreCreateCallback = backtester => GetBarsDataStore((IInstrument)backtester.Strategy.Tag);
                    break;
            }
            return new BacktestRunner(_core, strategy, settings, dataStoreCreateCallback, instruments, _timeFrame);
        }

        /// <summary>
        /// The test date range is the settings' one; settings without one get the last 300 bars of the time frame
        /// (a bar a minute at least) up to now.
        /// </summary>
        void InitializeRange(IBacktestingSettings settings, ITimeFrame timeFrame)
        {
            _timeFrame = timeFrame;
            _dateTimeRange = settings.DateTimeRange;
            if (_dateTimeRange == null || _dateTimeRange.End <= _dateTimeRange.Begin)
            {
                var end = System.DateTime.Now;
                _dateTimeRange = new DateTimeRange(end.AddSeconds(-300 * System.Math.Max(60, timeFrame.GetSeconds())), end);
                var backtestingSettings = settings as BacktestingSettings;
                if (backtestingSettings != null)
                    backtestingSettings.DateTimeRange = _dateTimeRange;
            }
        }

        static string GetFilePath(FilesSourceParameters filesSourceParameters, IInstrument instrument)
        {
            return File.Exists(filesSourceParameters.Path) ? filesSourceParameters.Path : Path.Combine(filesSourceParameters.Path, instrument.Symbol + ".csv");
        }

        /// <summary>
        /// The instrument's store, created at its first request.
        /// </summary>
        DatafeedBarsDataStore GetBarsDataStore(IInstrument instrument)
        {
            return GetStore(_barsDataStores, instrument, () => new DatafeedBarsDataStore(_core));
        }

        /// <summary>
        /// The instrument's ticks store, created at its first request; it keeps the datafeed's ticks for the next run.
        /// </summary>
        DatafeedTicksDataStore GetTicksDataStore(IInstrument instrument)
        {
            return GetStore(_ticksDataStores, instrument, () => new DatafeedTicksDataStore(_core));
        }

        static T GetStore<T>(Dictionary<IInstrument, T> stores, IInstrument instrument, System.Func<T> create)
        {
            lock (stores)
            {
                T store;
                if (!stores.TryGetValue(instrument, out store))
                    stores.Add(instrument, store = create());
                return store;
            }
        }
    }
}
