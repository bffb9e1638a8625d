using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.EODScreener.InternalEod;
using ValbeZa.EODScreener.InternalEod.Controls;
using ValbeZa.EODScreener.InternalEod.Parameters;
using ValbeZa.EODScreener.InternalEod.PluginStates;
using ValbeZa.Helper;
using ValbeZa.Internal.Eod;
using ValbeZa.Internal.Eod.Columns;
using ValbeZa.Internal.Eod.DataProcessing;
using ValbeZa.Internal.Eod.Parameters;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using Newtonsoft.Json;
using FilterParametersSet = ValbeZa.EODScreener.InternalEod.Parameters.FilterParametersSet;
using CtlFinVizScreener = ValbeZa.EODScreener.FV.CtlFinVizScreener;
using FinVizScreenerWorkspaceItemState = ValbeZa.EODScreener.FV.PluginStates.FinVizScreenerWorkspaceItemState;
using GuiFinVizScreenerState = ValbeZa.EODScreener.FV.PluginStates.GuiFinVizScreenerState;

// Written against the FinViz screener and services that stand nowhere here (see the project file).
#if UNRESOLVED_API
using ValbeZa.EODScreener.FV.Controls;
using ValbeZa.EODScreener.FV.DataProcessing;
using ValbeZa.EODScreener.FV.PluginItems;
using ValbeZa.EODScreener.FV.PluginStates;
using ValbeZa.EODScreener.FV.SignalProviders;
using ValbeZa.EODScreener.InternalEod.Controls.Dialogs;
using ValbeZa.EODScreener.InternalEod.DataProviders;
using ValbeZa.EODScreener.InternalEod.Log;
using ValbeZa.EODScreener.InternalEod.PluginItems;
using ValbeZa.EODScreener.InternalEod.SignalProviders;
using ValbeZa.EODScreener.FV.Parameters;
using ValbeZa.Helper.Yahoo;
using ValbeZa.Internal.Eod.Signals;
using ValbeZa.Internal.Frontend.ItemTemplates;
using ValbeZa.Internal.Net.API.Client.V1;
using ValbeZa.Internal.Net.API.Client.V2;
using ValbeZa.Internal.Services.StaticData.Yahoo;
using ValbeZa.Internal.Support;
using ValbeZa.Plugins.Templates;
using ValbeZa.Settings;
using ValbeZa.Support;
using ValbeZa.UserCode;
using GetRecentFundamentalsResponse = ValbeZa.Internal.Net.API.Client.V1.GetRecentFundamentalsResponse;
#endif
using RecentFundamentalIndicator = ValbeZa.Internal.Net.API.Client.V1.RecentFundamentalIndicator;

namespace ValbeZa.EODScreener
{
    public sealed partial class ScreenerManager : PluginBaseImpl, IEODScreener
    {
        internal readonly static Guid PluginId = new Guid("A441684E-855C-4f0b-8630-13F510196466");
        internal const string FinVizTemplateCategory = "EODScreener";
        internal const string FundamentalsClassicTemplateCategory = "Fundamentals Classic";
        internal const string FundamentalsProTemplateCategory = "Fundamentals Proffessional";
        internal const string UsageStatisticsContext4InternalService = "V2";

        private readonly List<CtlFinVizScreener> _finVizScreeners = new List<CtlFinVizScreener>();
        private readonly List<CtlEodScreener> _eodScreeners = new List<CtlEodScreener>();
        private readonly Dictionary<string, Task> _runningTasks = new Dictionary<string, Task>();
        private EventHandler _presetsChanged;

        public override Guid Id
        {
            get { return PluginId; }
        }

        public override string Name
        {
            get { return "EOD Screener"; }
        }

        public override string Description
        {
            get { return "EOD Screener"; }
        }

        public override void Init(ICore core)
        {
            base.Init(core);
            PluginEntryPoint.Core = core;
            BaseWorkspaceItemState.RegisterType(typeof(GuiEODScreenerState));
            BaseWorkspaceItemState.RegisterType(typeof(GuiFinVizScreenerState));
        }

        public override IFeature[] GetRequiredFeatures()
        {
            return FeatureCollection.Build(FeatureInfo.ScreenerProvider);
        }

        public override void Load()
        {
#if UNRESOLVED_API
            LoadOurTemplates();
#endif
            EnsureSuccessfulLicense();

#if UNRESOLVED_API
            // Blocks loading until the last configuration update time has been read from the
            // cache.
            LoadFromCacheAsync<DateTime?>(Consts.LAST_CONFIGURATION_FILE_UPDATE_TIME_UTC, CacheExpiry.Never).WaitAndUnwrapException();

            LoadFinVizTemplates();
            AddFundamentalsFeature();
            
            AddScreenerProviderFeatures();

            // Cleanup runs in the background so loading does not wait for the template store.
            Task.Run(() => RemoveUnusedTemplates(TemplateManager.Instance));
#endif
        }

#if UNRESOLVED_API
        private void AddFundamentalsFeature()
        {
            FeatureManager.Instance.AddFeature(Features.Screener.FeatureFundamentals);
        }
#endif

#if UNRESOLVED_API
        private void AddScreenerProviderFeatures()
        {
            // ScreenerProvider Feature:
            FeatureManager.Instance.AddFeature(Features.Screener.ScreenerProvider);
            FeatureManager.Instance.AddFeature(Features.Screener.ScreenerProviderUseFundamentalData);
            FeatureManager.Instance.AddFeature(Features.Screener.ScreenerProviderUseFinvizScreener);
            FeatureManager.Instance.AddFeature(Features.Screener.ScreenerProviderUseClassicScreener);
            FeatureManager.Instance.AddFeature(Features.Screener.FeatureExternalScreenerDataIntegration);
        }
#endif

#if UNRESOLVED_API
        private static void RemoveUnusedTemplates(ITemplateManager templateManager)
        {
            const string FQN = "ScreenerManager.RemoveUnusedTemplates: ";

            try
            {
                List<TemplateItemType> types = new List<TemplateItemType>();
                types.Add(TemplateItemType.WorkspaceItem);
                List<ITemplateHeaderItem> items = templateManager.AllTemplatesHeaderList.Where(x => x.Category == FinVizTemplateCategory).ToList();

                // Every category used by this assembly's workspace templates gets a user category,
                // created under a fixed name and then renamed.
                foreach (var tcategory in templateManager.AllTemplatesHeaderList.Where(x => types.Contains(x.ItemType) && x.IsPlugin && string.Equals(x.Assembly, AssemblyInfo.AssemblyName, StringComparison.OrdinalIgnoreCase)).Select(x => x.Category).Distinct())
                {
                    if (string.IsNullOrEmpty(tcategory))
                        continue;

                    if (!TemplateManagerUserTemplates.Instance.Categories.Contains(tcategory))
                    {

                        TemplateManagerUserTemplates.Instance.CreateCategory("Scripted Filters");

                        TemplateManagerUserTemplates.Instance.RenameCategory("Scripted Filters", tcategory);
                    }
                }

                // Templates in the screener category are removed from both stores unless the
                // preset store still knows them.
                foreach (var template in items)
                {
                    if (ASDFuRAwZZUCuMb0x.ContainsTemplate(template))
                        continue;

                    TemplateManagerUserTemplates.Instance.Remove(template);

                    templateManager.Remove(template);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(FQN, "Error: ", ex);
            }
        }
#endif

        public override IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            if (state is FinVizScreenerWorkspaceItemState)
            {
                return ExecuteOnRender(() => RestoreFinVizScreener((FinVizScreenerWorkspaceItemState)state));
            }
            if (state is EndOfDayScreenerWorkspaceItemState)
            {
                return ExecuteOnRender(() => RestoreEodScreener((EndOfDayScreenerWorkspaceItemState)state));
            }

            return base.Restore(state, states);
        }

        public override void RestorePluginState(BaseWorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
#if UNRESOLVED_API
            if (state.Id == GuiFinVizScreenerState.GuiFinVizScreenerStateGuid)
#else
            if (state is GuiFinVizScreenerState)
#endif
            {
                // Without the license the saved image is removed from the cache and no window is
                // restored.
                if (!ValbeZaLicenseManager.Instance.CheckFeature(Features.Screener.FeatureFinvizScreenerIntegration))
                {
#if UNRESOLVED_API
                    RemoveImageFromCache(state.Image);
#endif

                    return;
                }

                var s = (GuiFinVizScreenerState)state;

                var item = ExecuteOnRender(() => new CtlFinVizScreener(null, this, s));

                // The FinViz path allows the control to come back null; the end-of-day path below
                // does not check.
                if (item == null)
                    return;

#if UNRESOLVED_API
                item.OnTreeToolbarItemSelectedAction.Add(OnTreeToolbarItemAction);
#endif

                item.Show();

                lock (_finVizScreeners)
                {
                    _finVizScreeners.Add(item);
                }
                
            }

#if UNRESOLVED_API
            else if (state.Id == GuiEODScreenerState.GuiEODScreenerStateGuid)
#else
            else
            if (state is GuiEODScreenerState)
#endif
            {
                if (!ValbeZaLicenseManager.Instance.CheckFeature(Features.Screener.FeatureNative))
                {
#if UNRESOLVED_API
                    RemoveImageFromCache(state.Image);
#endif

                    return;
                }

                var s = (GuiEODScreenerState) state;
                var item = ExecuteOnRender(() => new CtlEodScreener(null, this, s));
#if UNRESOLVED_API
                item.OnTreeToolbarItemSelectedAction.Add(OnTreeToolbarItemAction);
#endif
                item.Show();

                lock (_eodScreeners)
                {
                    _eodScreeners.Add(item);
                }
            }
        }

        public override BaseWorkspaceItemState SavePluginWorkspaceState(IDictionary<ValbeZa.Plugins.IWorkspaceItem, WorkspaceItemState> guiStates)
        {
            // Only the first controller found is saved: a FinViz screener takes precedence, and
            // the end-of-day screener is used only when no FinViz controller exists.
#if UNRESOLVED_API
            var finVizScreenerController = ValbeZa.Internal.Controller.GetController<CtlFinVizScreener>();
#else
            var finVizScreenerController = _finVizScreeners.FirstOrDefault();
#endif
            if (finVizScreenerController != null)
            {
                var item = ExecuteOnRender(() => finVizScreenerController.GetState());

                return item;
            }

#if UNRESOLVED_API
            var eodScreenerController = ValbeZa.Internal.Controller.GetController<CtlEodScreener>();
#else
            var eodScreenerController = _eodScreeners.FirstOrDefault();
#endif
            if (eodScreenerController != null)
            {
                var item = ExecuteOnRender(() => eodScreenerController.GetState());

                return item;
            }

            return null;
        }

        /// <summary>
        /// Gets list of preset names grouped by category
        /// </summary>
        public ILookup<string, string> Presets
        {
            get
            {
#if UNRESOLVED_API
                // Flattens each category's preset list into a lookup keyed by category.
                return (from p in ASDFuRAwZZUCuMb0x.Presets
                        from s in p.Value
                        select new { s, p.Key }).ToLookup(x => x.Key, y => y.s);
#else
                throw new NotSupportedException("The EOD screener's presets, signals and fundamental data come from services that stand nowhere here.");
#endif
            }
        }

        public void RenamePreset(string oldName, string newName)
        {
        }

        public event EventHandler PresetsChanged
        {
            add { _presetsChanged += value; }
            remove { _presetsChanged -= value; }
        }

        internal void OnPresetsChanged()
        {
            // Copied to a local first so an unsubscribe between the check and the call cannot
            // leave a null delegate.
            var p = _presetsChanged;
            if (p != null)
                p(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns Earnings dates based on Yahoo and FinViz results.
        /// Requires <see cref="ValbeZa.Plugins.Features.Screener.FeatureClassic"/> license or free static data license;
        /// use <see cref="ValbeZaLicenseManager.Instance.CheckFreeStaticData"/> to check for free availability.
        /// </summary>
        public async Task<IEnumerable<DateTime>> GetEarningsAsync(
            IInstrument instrument,
            FinancialPeriod? financialPeriod = null,
            DateTime? fromDate = null,
            DateTime? toDate = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
#if UNRESOLVED_API
            // Downloaded dates are shifted into the current time zone before the time part is
            // dropped, so the calendar day follows local time.
            var dates = await DownloadUpcomingEarningsAsync(instrument, fromDate, toDate, cancellationToken).ConfigureAwait(false);
            var results = dates
                .Select(DateTimeEx.ApplyCurrentTimeZone)
                .Select(x => new FundamentalIndicatorValue
                {
                    Date = x.Date,
                    Value = 100.0d
                })
                .ToList();

            // The name list holds "FullEarningsDate" twice; the request is passed as it stands.
            var indicatorsWithPrefix = await GetFundamentalIndicatorAsync(
                new GetFundamentalIndicatorParams
                {
                    IndicatorNames = new[]
                    {
                        "EarningsDate",
                        "FullEarningsDate",
                        "Earnings",
                        "FullEarningsDate",
                        "FullEarningsDate_before_After_Mrk",
                        "Report_Date",
                    },
                    Instrument = instrument,
                    FinancialPeriod = financialPeriod,
                    FromDate = fromDate,
                    ToDate = toDate
                },
                cancellationToken).ConfigureAwait(false);

            var recentIndicators = indicatorsWithPrefix as IList<FundamentalIndicatorValue> ?? indicatorsWithPrefix.ToList();
            // Upcoming dates are only appended after the newest stored indicator date, so a date
            // known to both sources is not returned twice. With no stored values the cutoff is
            // DateTime.MinValue and every upcoming date is kept.
            var lastDate = recentIndicators.Count == 0 ?DateTime.MinValue : recentIndicators.Select(x => x.Date).Max().Date;

            // Compared by calendar day: a stored date of 2 May 10:00 cuts off an upcoming date of
            // 2 May 18:00.
            var upcomingDates = results.Where(x => x.Date.Date > lastDate).Select(x => x.Date.Date);

            // Stored dates are returned with their time part, upcoming dates with the time
            // stripped.
            return recentIndicators.Select(x => x.Date).Concat(upcomingDates);
#else
            throw new NotSupportedException("The EOD screener's presets, signals and fundamental data come from services that stand nowhere here.");
#endif
        }


        /// <summary>
        /// Gets the dividend dates for the specified instrument.
        /// Requires <see cref="ValbeZa.Plugins.Features.Screener.FeatureClassic"/> license or free static data license;
        /// use <see cref="ValbeZaLicenseManager.Instance.CheckFreeStaticData"/> to check for free availability.
        /// </summary>
        public async Task<IEnumerable<DateTime>> GetDividendsAsync(
            IInstrument instrument,
            DateTime? fromDate = null,
            DateTime? toDate = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
#if UNRESOLVED_API

            var dates = await DownloadUpcomingDividendsAsync(instrument, fromDate, toDate, cancellationToken);
            var results = dates
                .Select(DateTimeEx.ApplyCurrentTimeZone)
                .Select(x => new FundamentalIndicatorValue
                             {
                                 Date = x.Date,
                                 Value = 100.0d
                             })
                .ToList();

            var indicatorsWithPrefix = await GetFundamentalIndicatorAsync(
                new GetFundamentalIndicatorParams
                {
                    IndicatorNames = new[] {"DividendDate"},
                    Instrument = instrument,
                    FinancialPeriod = null,
                    FromDate = fromDate,
                    ToDate = toDate
                },
                cancellationToken).ConfigureAwait(false);

            var recentIndicators = indicatorsWithPrefix as IList<FundamentalIndicatorValue> ?? indicatorsWithPrefix.ToList();
            // Same cutoff rule as for earnings: only upcoming dates after the newest stored
            // dividend date are appended.
            var lastDate = recentIndicators.Count == 0 ? DateTime.MinValue : recentIndicators.Select(x => x.Date).Max().Date;

            var upcomingDates = results.Where(x => x.Date.Date > lastDate).Select(x => x.Date.Date);

            return recentIndicators.Select(x => x.Date).Concat(upcomingDates);
#else
            throw new NotSupportedException("The EOD screener's presets, signals and fundamental data come from services that stand nowhere here.");
#endif
        }

#if UNRESOLVED_API
        private async Task<IEnumerable<FundamentalIndicatorValue>> GetCachedFundamentalIndicatorDataAsync(
            string indicatorName,
            IInstrument instrument,
            FinancialPeriod? financialPeriod = null,
            DateTime? fromDate = null,
            DateTime? toDate = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            var indicatorValues = await CacheWrapAsync(
                    ct => GetFundamentalIndicatorDataAsync(
                        indicatorName,
                        instrument,
                        financialPeriod,
                        ct),
                    BuildCacheName(nameof(GetCachedFundamentalIndicatorDataAsync), instrument.Symbol, instrument.AssetCategory, indicatorName, financialPeriod),
                    cancellationToken);

            // The whole series is cached under one name independent of the range; the range is
            // applied afterwards, both ends inclusive, so any range reuses the same cache entry.
            return indicatorValues
                .Where(e => fromDate == null || e.Date >= fromDate.Value)
                .Where(e => toDate == null || e.Date <= toDate.Value);
        }
#endif

#if UNRESOLVED_API
        private async Task<IEnumerable<FundamentalIndicatorValue>> GetFundamentalIndicatorDataAsync(
            string indicatorName,
            IInstrument instrument,
            FinancialPeriod? financialPeriod,
            CancellationToken cancellationToken)
        {
            #region V2 API

            if (V2_ClientFactory.IsProductionMode)
            {
                LogHelper.Debug($"Getting \"{indicatorName}\" fundamental indicator for \"{instrument.Name}\" via V2 API");

                var requestBody = new V2_ClientFactory.V1_FundamentalIndicatorRequest();
                requestBody.instrumentIdentifier = instrument.Identifier;
                requestBody.indicatorNames = new List<string> { indicatorName };
                // With no period given, both annual and quarterly values are requested, up to 100
                // of each.
                if (financialPeriod != null)
                    requestBody.financialPeriods = new List<V2_ClientFactory.V1_FundamentalIndicatorRequest.PeriodParameter>
                    {
                        new V2_ClientFactory.V1_FundamentalIndicatorRequest.PeriodParameter
                        {
                            period = financialPeriod.Value.Period == ValbeZa.Plugins.Period.Annual ? "Annual" : "Quarterly",
                            count = financialPeriod.Value.Count
                        }
                    };
                else
                    requestBody.financialPeriods = new List<V2_ClientFactory.V1_FundamentalIndicatorRequest.PeriodParameter>
                    {
                        new V2_ClientFactory.V1_FundamentalIndicatorRequest.PeriodParameter
                        {
                            period = "Annual",
                            count = 100
                        },
                        new V2_ClientFactory.V1_FundamentalIndicatorRequest.PeriodParameter
                        {
                            period = "Quarterly",
                            count = 100
                        }
                    };

                // Runs on the thread pool so the client call does not continue on the caller's
                // context.
                return await Task.Run(async () =>
                {
                    var client = V2_ClientFactory.CreateV1FundamentalIndicatorClient();

                    // A set drops values that compare equal, so the same period end reported in
                    // several groups does not appear twice when the value type compares by
                    // content.
                    var results = new HashSet<FundamentalIndicatorValue>();

                    foreach (var group in (await client.PostRequestAsync(requestBody)).items)
                    {
                        foreach (var indicator in group.indicators)
                        {
                            foreach (var period in indicator.periods)
                            {
                                results.Add(new FundamentalIndicatorValue
                                {
                                    Date = DateTime.Parse(period.periodEnd),
                                    Value = (double)period.value
                                });
                            }
                        }
                    }

                    return results;
                }).ConfigureAwait(false);
            }

            #endregion

            LogHelper.Debug($"Getting \"{indicatorName}\" fundamental indicator for \"{instrument.Name}\" via V1 API");
            return await GetFundamentalIndicatorAsync(
                new GetFundamentalIndicatorParams
                {
                    IndicatorNames =  new[] {indicatorName},
                    Instrument =  instrument,
                    FinancialPeriod =  financialPeriod
                },
                cancellationToken).ConfigureAwait(false);
        }
#endif

        /// <summary>
        /// Wraps an action with a file cache kept for seven days, only in production mode;
        /// elsewhere the action always runs directly.
        /// </summary>
        private async Task<T> CacheWrapAsync<T>(Func<CancellationToken, Task<T>> action, string cacheName, CancellationToken cancellationToken)
        {
#if UNRESOLVED_API
            LogHelper.Debug("Caching enabled: " + V2_ClientFactory.IsProductionMode);
            if (V2_ClientFactory.IsProductionMode)
            {
                const TypeLoadContext typeLoadContext = ValbeZa.Internal.Net.API.Client.V1.TypeLoadContext.AllLoaded;
                string json;
                try
                {
                    json = await CacheDirectory.Instance.GetToJsonAsync(
                    nameof(ScreenerManager),
                    "V2",
                    cacheName + $"_{typeLoadContext}.json",
                    async () =>
                    {
                        var result = await action(cancellationToken);
                        return JsonConvert.SerializeObject(result);
                    },
                    DateTime.UtcNow.AddDays(7).AsCet(), 
                    CacheExpiry.TemporaryValue, 
                    cancellationToken);
                }
                catch (Exception ex)
                {
                    // Any cache failure, including a failing action, falls back to running the
                    // action once more without the cache.
                    LogHelper.Warn("Unable to cache data, fallback to original data processing.", ex);
                    return await action(cancellationToken);
                }

                // The result goes through a JSON round trip even on the first call, so callers get
                // a deserialized copy and T must survive serialization.
                return JsonConvert.DeserializeObject<T>(json);
            }
#endif

            return await action(cancellationToken);
        }

        /// <summary>
        /// Runs the action at most once at a time per name: concurrent callers with the same name
        /// await the same task, and the entry is dropped when it finishes so the next call starts
        /// fresh.
        /// </summary>
        private async Task<T> RunOnceAsync<T>(Func<CancellationToken, Task<T>> action, string cacheName, CancellationToken cancellationToken)
        {
            Task<T> task;
            lock (_runningTasks)
            {
                Task runningTask;
                // A task registered under the same name but with a different result type is not
                // reused; the new task replaces it in the map.
                var runningTyped = _runningTasks.TryGetValue(cacheName, out runningTask) ? runningTask as Task<T> : null;
                if (runningTyped != null)
                {
                    task = runningTyped;
                }
                else
                {
                    // The action is started inside the lock so two callers with the same name
                    // cannot both start it; it must only start work and not block, since the lock
                    // is held until it returns its task.
                    task = action(cancellationToken);
                    _runningTasks[cacheName] = task;
                }
            }

            try
            {
                // Every caller awaiting a shared task sees the same result or the same exception.
                return await task.ConfigureAwait(false);
            }
            finally
            {
                lock (_runningTasks)
                {
                    Task runningTask;
                    // Only remove the entry if it is still this task; a later caller may have
                    // replaced it with a task of another type, and that entry must stay.
                    if (_runningTasks.TryGetValue(cacheName, out runningTask) && runningTask == task)
                        _runningTasks.Remove(cacheName);
                }
            }
        }

#if UNRESOLVED_API
        private async Task<T> LoadFromCacheAsync<T>(string cacheName, CacheExpiry cacheExpiry)
        {
            var json = await CacheDirectory.Instance.GetAsync(
                    nameof(ScreenerManager),
                    UsageStatisticsContext4InternalService,
                    cacheName + ".json",
                    () => Task.FromResult<string>(null),
                    DateTime.UtcNow.AddDays(7).AsCet(),
                    cacheExpiry);

            // A missing or empty entry yields default(T), which is null for reference types; the
            // loader never produces data, so this only reads what was stored before.
            return string.IsNullOrEmpty(json) ? default(T) : JsonConvert.DeserializeObject<T>(json);
        }
#endif

#if UNRESOLVED_API
        /// <summary>
        /// Builds a file name from a prefix and identifiers joined by "_". Underscores and spaces
        /// inside an identifier become "-" and slashes are removed, so the separators stay
        /// unambiguous. Example: ("X", "BRK B", null, 3) gives "X_BRK-B__3".
        /// </summary>
        private static string BuildCacheName(string prefix, params object[] identifiers)
        {
            string suffix = string.Join("_", identifiers.Select(x =>
            {
                if (x == null)
                    return "";

                var ds = x as string;
                if (ds != null)
                    return Escape(ds);

                var enumerable = x as IEnumerable;
                // Collections are flattened into "-"-joined items. Only strings are escaped here;
                // other items use their plain text, so numbers use the invariant culture.
                if (enumerable != null)
                {
                    var items = new List<string>();
                    foreach (var o in enumerable)
                    {
                        var o2 = o as string;
                        if (o2 != null)
                            items.Add(Escape(o2));
                        else if (o is double)
                            items.Add(((double) o).ToInvariantString());
                        else if (o is int)
                            items.Add(((int)o).ToInvariantString());
                        else
                            items.Add($"{o}");
                    }

                    return string.Join("-", items);
                }

                // Numbers are written with the invariant culture so the name does not depend on
                // the user's locale.
                if (x is double)
                    return ((double) x).ToInvariantString();
                if (x is int)
                    return ((int) x).ToInvariantString();

                return Escape($"{x}");

                string Escape(string t)
                {
                    return t.Replace("_", "-").Replace(" ", "-").Replace(@"\", "").Replace("/", "");
                }
            }));

            return $"{prefix}_{suffix}";
        }

#endif
#if UNRESOLVED_API
        internal async Task<IEnumerable<FundamentalIndicatorValue>> GetForecastIndicatorDataAsync(
            string indicatorName,
            IInstrument instrument,
            DateTime? fromDate = null,
            DateTime? toDate = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            var indicatorValues = await CacheWrapAsync(
                    async ct => await GetFundamentalIndicatorDataAsync(
                        indicatorName,
                        instrument,
                        null,
                        cancellationToken).ConfigureAwait(false),
                    BuildCacheName("GetForecastIndicatorDataAsync", instrument.Symbol, instrument.AssetCategory, indicatorName),
                    cancellationToken)
                .ConfigureAwait(false);

            // Unlike the other range filters, the upper bound here is exclusive.
            return indicatorValues.Where(e => (fromDate == null || e.Date >= fromDate.Value)
                                           && (toDate == null || e.Date < toDate.Value));
        }
#endif

#if UNRESOLVED_API
        internal async Task<IEnumerable<DateTime>> DownloadUpcomingDividendsAsync(
            IInstrument instrument,
            DateTime? fromDate = null,
            DateTime? toDate = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {

            var recentDividendsDate = await AG_96AbdkZo.Instance.m6UbPyDEC(instrument).ConfigureAwait(false);

            // When a start date is given, 100 weekly dates from it are added, covering about 100
            // weeks; without one, none are added.
            var upcomingDelimitDates = fromDate.HasValue
                ? Enumerable.Range(0, 100).Select(e => fromDate.Value.AddDays(e * 7))
                : Enumerable.Empty<DateTime>();

            IEnumerable<DateTimeOffset> upcomingDates;
            // Three or more stored dates count as a usable local copy and skip the download.
            if (recentDividendsDate.Count >= 3)
                // Work with cached data
                upcomingDates = recentDividendsDate.Select(d => d.DividendsDate);
            else
            {
                //(Download and) parse new response
                var symbol = Yahoo.NormalizeSymbol(
                            Yahoo.ToInternal(instrument.Symbol, instrument.AssetCategory),
                            instrument.AssetCategory);

                // This name differs from the one used for earnings, so the same page is cached and
                // fetched separately for dividends and earnings.
                var cacheName = $"{nameof(DownloadUpcomingDividendsAsync)}_{symbol}";

                var html = await RunOnceAsync(
                        ct => CacheWrapAsync(
                            LoadUpcomingDateInfoHtmlAsync,
                            cacheName,
                            ct),
                        cacheName,
                        cancellationToken)
                    .ConfigureAwait(false);

                var htmlParser = await HtmlParser.CreateFromHtmlAsync(html).ConfigureAwait(false);
                var responseData = htmlParser.ParseDividends(DateTimeEx.CurrentTimeZone());

                // Keeps dates from the first day of the current UTC month onwards.
                upcomingDates = responseData.SelectMany(
                        e => e.Value.Where(
                            d => d.DividendsDate >= new DateTime(
                                DateTime.UtcNow.Year,
                                DateTime.UtcNow.Month,
                                1)))
                    .Select(d => d.DividendsDate);
            }

            // Overwrite DB cache
            await AG_96AbdkZo.Instance.Mn4g83zib(
                    instrument,
                    upcomingDates.Select(d => new Dividends
                    {
                        InstrumentId = instrument.Id,
                        DividendsDate = d
                    }))
                .ConfigureAwait(false);

            // Return results
            return upcomingDates
                .Where(d => d.Year > DateTime.UtcNow.Date.AddYears(-1).Year)
                .Select(d => d.Date)
                .Concat(upcomingDelimitDates)
                .Where(d => d > DateTime.UtcNow)
                .Distinct()
                .OrderByDescending(d => d);
        }
#endif

#if UNRESOLVED_API
        internal async Task<IEnumerable<DateTime>> DownloadUpcomingEarningsAsync(
            IInstrument instrument,
            DateTime? fromDate = null,
            DateTime? toDate = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            const TypeLoadContext typeLoadContext = ValbeZa.Internal.Net.API.Client.V1.TypeLoadContext.AllLoaded;

            // Load from cache
            var recentEarningsDates = await AG_96AbdkZo.Instance.xEUg26fIF(instrument, typeLoadContext).ConfigureAwait(false);

            var upcomingDelimitDates = fromDate.HasValue
                ? Enumerable.Range(0, 100).Select(e => fromDate.Value.AddDays(e * 7))
                : Enumerable.Empty<DateTime>();

            IEnumerable<DateTimeOffset> upcomingDates;
            // Three or more stored earnings dates count as a usable local copy and skip the
            // download.
            if (recentEarningsDates.Count >= 3)
            {
                // Work with cached data
                upcomingDates = recentEarningsDates
                    .Select(d => d.EarningsDate);
            }
            else
            {
                //(Download and) parse new response
                var symbol = Yahoo.NormalizeSymbol(
                            Yahoo.ToInternal(instrument.Symbol, instrument.AssetCategory),
                            instrument.AssetCategory);

                // Shared with any other caller that uses this name, so simultaneous requests for
                // one symbol fetch the page once.
                var cacheName = $"{nameof(LoadUpcomingDateInfoHtmlAsync)}_{symbol}";

                var html = await RunOnceAsync(
                        ct => CacheWrapAsync(

                            LoadUpcomingDateInfoHtmlAsync,
                            cacheName,
                            ct),
                        cacheName,
                        cancellationToken)
                    .ConfigureAwait(false);

                var htmlParser = await HtmlParser.CreateFromHtmlAsync(html).ConfigureAwait(false);
                var responseData = htmlParser.ParseEarnings(DateTimeEx.CurrentTimeZone());

                upcomingDates = responseData.SelectMany(
                        e => e.Value.Where(
                            d => d.EarningsDate >= new DateTime(
                                DateTime.UtcNow.Year,
                                DateTime.UtcNow.Month,
                                1)))
                    .Select(d => d.EarningsDate);
            }

            // Overwrite DB cache
            await AG_96AbdkZo.Instance.U43c3UEfe(
                    instrument,
                    upcomingDates.Select(d => new YahooEarnings
                    {
                        InstrumentId = instrument.Id,
                        EarningsDate = d
                    }))
                .ConfigureAwait(false);

            // Return results
            return upcomingDates
                .Where(d => d.Year > DateTime.UtcNow.Date.AddYears(-1).Year)
                .Select(d => d.Date)
                .Concat(upcomingDelimitDates)
                .Where(d => d > DateTime.UtcNow)
                .Distinct()
                .OrderByDescending(d => d);
        }
#endif
        
        /// <summary>
        /// Null bounds compare as false in lifted comparisons, so a missing bound never excludes a
        /// date; both bounds are inclusive.
        /// </summary>
        private static IEnumerable<DateTime> FilterDates(IEnumerable<DateTimeOffset> input, DateTime? fromDate = null, DateTime? toDate = null)
        {
            foreach (var dtr in input)
            {
                var date = dtr.DateTime;

                // Skip dates outside of the requested range
                if (date < fromDate || date > toDate)
                    continue;

                yield return date.Date;
            }
        }

#if UNRESOLVED_API
        internal async Task<IEnumerable<FundamentalIndicatorValue>> GetHistoricalIndicatorDataAsync(
            string indicatorName,
            IInstrument instrument,
            FinancialPeriod? financialPeriod = null,
            DateTime? fromDate = null,
            DateTime? toDate = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            var results = new List<FundamentalIndicatorValue>();

            #region V2 API

            if (V2_ClientFactory.IsProductionMode)
            {
                // In production mode the whole series comes from the cached service call and is
                // returned newest first; the local and web fallbacks below are not used.
                var recentFundamentals = await CacheWrapAsync(
                        async ct => await GetFundamentalIndicatorDataAsync(
                            indicatorName,
                            instrument,
                            financialPeriod,
                            ct)
                            .ConfigureAwait(false),
                        BuildCacheName("GetRecentFundamentalsAsync", instrument.Symbol, instrument.AssetCategory, indicatorName, financialPeriod),
                        cancellationToken)
                    .ConfigureAwait(false);

                return recentFundamentals.Where(
                        p => (fromDate == null || fromDate.Value <= p.Date) &&
                             (toDate == null || p.Date <= toDate.Value))
                    .OrderByDescending(p => p.Date);
            }

            #endregion
            
            const int top = 50;

            var indicatorValues = await V1_IndicatorValues.Instance.VikyPyzsi(indicatorName, instrument, financialPeriod, top).ConfigureAwait(false);
            // Fewer than 50 stored values counts as nothing cached and triggers a reload.
            var anythingCached = indicatorValues.Count >= top;
            if (!anythingCached)
            {
                // The period is part of the name only for stocks, so other asset types share one
                // entry across periods.
                var cacheName = BuildCacheName("LoadFilterParametersAsync", indicatorName, instrument.Symbol, instrument.AssetCategory, instrument.AssetCategory == AssetCategory.Stock ? $"period-{financialPeriod}" : "");

                indicatorValues = await CacheWrapAsync(
                        async ct =>
                        {
                            // Sources are tried in order: the local option cache, the database,
                            // then the web page; the first that returns values wins.
                            var indicatorValue = await LoadFromCacheAsync<List<FundamentalIndicatorValue>>(cacheName, CacheExpiry.OptionValue).ConfigureAwait(false);
                            if (indicatorValue != null)
                                return indicatorValue;

                            Log.Debug("Not cached. Downloading from the DB");

                            var values = (await Global.DatabaseManager.GetLastFundamentalIndicatorValuesAsync(
                                    new GetLastFundamentalIndicatorValuesParams
                                    {
                                        IndicatorNames = new[] {indicatorName},
                                        Instrument = instrument,
                                        FinancialPeriod = financialPeriod,
                                        Top = top
                                    },
                                    ct)
                                    .ConfigureAwait(false))
                                .ToList();

                            if (values.Any())
                                return values;

                            Log.Debug("Not in the DB. Downloading from Finviz...");

                            var symbol = await Yahoo.GetSymbol4ClassicAsync(instrument.Symbol, instrument.AssetCategory);

                            var html = await cZGGphXcu(
                                    () => V1_DataProvider.Instance.LoadFundamentalsHtmlAsync(indicatorName, symbol, instrument.AssetCategory, financialPeriod, ct),
                                    name: $"{nameof(V1_IndicatorValues)}_{nameof(V1_DataProvider.LoadFundamentalsHtmlAsync)}:{indicatorName}_{symbol}_{instrument.AssetCategory}_{financialPeriod}")
                                .ConfigureAwait(false);

                            var htmlParser = await HtmlParser.CreateFromHtmlAsync(html).ConfigureAwait(false);

                            values = htmlParser.ParseFundamentals(indicatorName, instrument.InstrumentType == InstrumentType.Currency, financialPeriod, top).ToList();

                            // An empty parse is returned without being stored, so the next call
                            // tries the download again.
                            if (!values.Any())
                                return values;

                            await V1_IndicatorValues.Instance.rvFx2ni4W(indicatorName, instrument, financialPeriod, values).ConfigureAwait(false);
                        
                            return values;
                        },
                        cacheName,
                        cancellationToken)
                    .ConfigureAwait(false);
            }

            else if (instrument.AssetCategory == AssetCategory.Index &&
                     (new[] { IndexSymbol.DJIA, IndexSymbol.NDX, IndexSymbol.SPX }).Contains(instrument.Symbol, StringComparer.OrdinalIgnoreCase))
            { 
                if (ValbeZaLicenseManager.Instance.LogWarningWhenFeatureNotAvailable(
                    Features.Screener.FeatureClassic,
                    () => "Historical ALRONIA data cannot be queried for Index instruments without Classic Screener feature."))
                    return results;
            }

            indicatorValues = indicatorValues.Where(
                    p => (fromDate == null || p.Date >= fromDate.Value) &&
                         (toDate == null || p.Date <= toDate.Value))
                .ToList();

            results.AddRange(indicatorValues);

            // The values arrive newest first, so the last one is the oldest; if it is still after
            // the start date, the history is incomplete and more is fetched.
            var shouldDownloadUntilBeginning = (fromDate.HasValue && indicatorValues.Any() && indicatorValues[indicatorValues.Count - 1].Date > fromDate);

            // The additional values are appended without removing overlaps, so a date can appear
            // twice.
            if (!anythingCached || shouldDownloadUntilBeginning)
            {
                var additionalResults = await GetForecastIndicatorDataAsync(
                        indicatorName,
                        instrument,
                        fromDate?.AsUtc(),
                        toDate,
                        cancellationToken)
                    .ConfigureAwait(false);

                results.AddRange(additionalResults);
            }

            return results;
        }
#endif

#if UNRESOLVED_API
        internal async Task LoadFilterParametersAsync(FilterParametersSet @params, CancellationToken cancellationToken)
        {
            var filterParams = await CacheWrapAsync(
                    ct => LoadFilterParamsStateAsync(@params, ct),
                    cacheName: nameof(LoadFilterParametersAsync),
                    cancellationToken: cancellationToken)
                .ConfigureAwait(false);

            // One cache entry serves every parameter set: the list of supported parameters does
            // not depend on the set's symbol in production mode.
            ApplyFilterParameters(@params, filterParams.Values);
        }
#endif

#if UNRESOLVED_API
        private async Task<FilterParamsState> LoadFilterParamsStateAsync(FilterParametersSet parametersSet, CancellationToken cancellationToken)
        {
            if (V2_ClientFactory.IsProductionMode)
            {
                try
                {
                    Log.Debug("Using V2 API");
                    return await Task.Run(async () =>
                    {
                        var requestV2 = new V2_ClientFactory.V1_GetSupportedFundamentalIndicatorsRequest();

                        var response = await V2_ClientFactory.CreateV1FundamentalIndicatorClient().GetSupportedAsync(requestV2);
                        var fundamentalIndicators = response.items;

                        return new FilterParamsState
                        {
                            Values = fundamentalIndicators.Select(f => new FilterParamState
                            {
                                Name = f.name,
                                Category = f.category,
                                DataItem = f.dataItem,
                                Identifier = f.identifier,
                                IsDefault = f.isDefault,
                                IsAccounting = f.isAccounting,
                                IsDeprecated = f.isDeprecated,
                                DataType = f.dataType,
                                MinRange = f.minRange,
                                MaxRange = f.maxRange
                            }).ToList()
                        };
                    });
                }
                catch (Exception ex)
                {
                    // A failure of the service falls through to parsing the web page.
                    Log.Warn("Couldn't load classic fundamental parameters from the API", ex);
                }
            }

            var html = await cZGGphXcu(
                () => V1_DataProvider.Instance.LoadFiltersHtmlAsync(Yahoo.ToInternal(parametersSet.Symbol, parametersSet.AssetCategory), parametersSet.AssetCategory, cancellationToken)).ConfigureAwait(false);
            var htmlParser = await HtmlParser.CreateFromHtmlAsync(html).ConfigureAwait(false);
            var loadedFilterParamsSet = htmlParser.ParseFilterParamsSet();

            return new FilterParamsState
            {
                Values = loadedFilterParamsSet.Select(f => new FilterParamState
                {
                    Name = f.Name,
                    Category = f.Category,
                    DataItem = f.DataItem,
                    Identifier = f.Identifier,
                    IsDefault = f.IsDefault,
                    IsAccounting = false,
                    IsDeprecated = false,
                    DataType = null,
                    MinRange = null,
                    MaxRange = null
                }).ToList()
            };
        }
#endif

#if UNRESOLVED_API
        private static void ApplyFilterParameters(FilterParametersSet parametersSet, IEnumerable<FilterParamState> states)
        {
            parametersSet.GeneralParametersTemp = states
                .Where(p => p.Category == Parameter.GeneralParameterCategoryName)
                .Where(p => !p.Name.Equals("Days to Earnings") || ValbeZaLicenseManager.Instance.CheckFeature(Features.Screener.FeatureClassic))
                .Select(p => new FilterParameterGeneral
                {
                    Category = p.Category,
                    Value = 0d,
                    Name = p.Name,
                    Identifier = p.Identifier,
                    IsDefaultParameter = p.IsDefault,
                    IsDeprecated = p.IsDeprecated,
                    IsAccounting = p.IsAccounting,
                    DataType = p.DataType,
                    Min = p.MinRange,
                    Max = p.MaxRange
                }).ToList();
            // Detail parameters are keyed by their category with the prefix and leading spaces
            // removed; two categories that differ only in case of the prefix map to distinct
            // groups, but two that reduce to the same key make ToDictionary throw.
            parametersSet.DetailParameters =
                states.Where(p => p.Category.StartsWith(Parameter.DetailParameterCategoryNamePrefix, StringComparison.OrdinalIgnoreCase))
                    .GroupBy(p => p.Category)
                    .ToDictionary(
                        k => k.Key.Substring(Parameter.DetailParameterCategoryNamePrefix.Length).TrimStart(),
                        v => v.Select(p => new FilterParameterValue
                        {
                            Name = p.Name,
                            Value = 0d,
                            ValueMax = 0d,
                            Identifier = p.Identifier,
                            IsDefaultParameter = p.IsDefault,
                            IsDeprecated = p.IsDeprecated,
                            IsAccounting = p.IsAccounting,
                            DataType = p.DataType,
                            Min = p.MinRange,
                            Max = p.MaxRange
                        }).ToList()
                    );
        }
#endif

        /// <summary>
        /// Downloads fundamental data from DB for the given parameters
        /// </summary>
        public async Task<IEnumerable<ValbeZa.Plugins.FundamentalIndicatorValue>> GetFundamentalIndicatorAsync(
            ValbeZa.Plugins.GetFundamentalIndicatorParams getFundamentalIndicatorParams,
            CancellationToken cancellationToken = default(CancellationToken))
        {
#if UNRESOLVED_API
            if (ValbeZaLicenseManager.Instance.LogWarningWhenFeatureNotAvailable(
                Features.Screener.FeatureClassic,
                Resources.ClassicFundamentalsWarningGetFundamentalIndicatorInstrumentExample))
                return new FundamentalIndicatorValue[0];

            var serviceResponse = await Global.DatabaseManager.GetFundamentalIndicatorsAsync(getFundamentalIndicatorParams, cancellationToken).ConfigureAwait(false);
            
            // normalize `date` kind - in DB is Local Time rather then DateTime.Kind Utc
            foreach (var fundamentalIndicatorValue in serviceResponse) 
                fundamentalIndicatorValue.Date = DateTime.SpecifyKind(fundamentalIndicatorValue.Date, DateTimeKind.Unspecified).AsUtc();
            
            return serviceResponse;
#else
            throw new NotSupportedException("The EOD screener's presets, signals and fundamental data come from services that stand nowhere here.");
#endif
        }

        /// <summary>
        /// Loads recent fundamentals from the server and returns the loaded values
        /// </summary>
        public async Task<IDictionary<string, object>> GetRecentFundamentalsAsync(
            IInstrument instrument,
            IEnumerable<string> columns,
            CancellationToken cancellationToken)
        {
#if UNRESOLVED_API
            #region V2 API
            
            if (V2_ClientFactory.IsProductionMode)
            {
                LogHelper.Debug($"Getting \"{string.Join(",", columns)}\" fundamental indicators for \"{instrument.Name}\" via V2 API");
                return await Task.Run(async () =>
                {
                    var requestV2 = new V2_ClientFactory.V2_ClientGetRecentFundamentalsRequest();
                    requestV2.instrumentIdentifier = instrument.ConstantIdentifier.ToString();
                    requestV2.indicatorNames = columns.ToList();

                    return await V2_ClientFactory.CreateV2FundamentalIndicatorClient().GetRecentAsync(requestV2);
                });
            }
            #endregion
#endif
            
            if (ValbeZaLicenseManager.Instance.LogWarningWhenFeatureNotAvailable(
                Features.Screener.FeatureClassic,
                Properties.Resources.ClassicFundamentalsWarningGetRecentFundamentalInstrumentExample))
                return new Dictionary<string, object>();

            // Column 0 is always the symbol; requested columns follow in order.
            var table = new ValbeZa.Internal.Eod.Columns.Column[1 + (columns?.Count() ?? 0)];
            table[0] = new SimpleColumn("Symbol");
            var i = 1;
            foreach (var columnName in columns)
            {
                table[i] = new SimpleColumn(columnName);
                i++;
            }

            var list = await LoadDataAsync(table, (new[] { instrument.Symbol }).Join(), new FilterParametersSet(), null, null, cancellationToken);
            // An empty result returns null, while a missing license returns an empty dictionary.
            if (list.Count <= 0)
                return null;

            var headerRow = list[0].Select(c => c.ToString()).ToList();

            Func<object, object> convertValue = (o) =>
            {
                if (o == null)
                    return null;

                var text = o as string;
                if (text != null)
                    return text;

                var d = o as double?;
                if (d != null)
                    return d.Value.ToString("", CultureInfo.InvariantCulture);

                return $"{o}";
            };

            // Row 0 holds the headers, so data starts at row 1 and value i maps to header i+1.
            // Numeric values are converted to double and other text is kept as is; a column named
            // twice makes ToDictionary throw.
            return list
                .Skip(1)
                .Select(x => x.Select(convertValue).ToList())
                .Select(x => new { Symbol = (string)x[0], Columns = x.Skip(1).ToList() })
                .SelectMany(e => e.Columns.Select((c, index) => new { Symbol = e.Symbol, Column = headerRow[index + 1], Value = c }).ToList())
                .Select(e => new { Symbol = e.Symbol, Name = e.Column, Value = e.Value is string s && !double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out _) ? e.Value : (object)Convert.ToDouble(e.Value, CultureInfo.InvariantCulture) })
                .ToDictionary(k => k.Name, v => (object)v.Value);
        }

        internal async Task<IList<IList<object>>> LoadDataAsync(
            IList<Internal.Eod.Columns.Column> visibleColumns,
            string symbols,
            FilterParametersSet @params,
            RequestDataHandler onDataIncome = null,
            RequestProgressChanged onProgressChanged = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
#if UNRESOLVED_API
            var filteringParams = CollectDataParams.Build(IndicatorFromListSignal.SIGNAL_NAME_ALL_INDICATORS, new string[0]);
#else
            object filteringParams = null;
#endif

            var result = await RunOnceAsync(
                async ct =>
                {
                    var func = new Func<CancellationToken, Task<IList<IList<object>>>>(async c => (await LoadDataChunkAsync(visibleColumns, @params, symbols, filteringParams, onDataIncome, onProgressChanged, c).ConfigureAwait(false)).Item2);

                    // The cache name depends only on the parameter set, not on symbols or columns,
                    // so different requests with equal parameters share a cached result.
                    return await CacheWrapAsync(
                            func,
                            $"Load_final_{@params}",
                            cancellationToken)
                        .ConfigureAwait(false);
                },
                string.Join("_", new[]
                {
                    nameof(LoadDataAsync),
                    @params.ToString(),
                    symbols
                }),
                cancellationToken);

            return result;
        }

        public void AsyncGetInstruments4Preset(string category, string presetName, Action<IEnumerable<IInstrument>, Exception> callback)
        {
#if UNRESOLVED_API
            if (EM89kl6rb(category, presetName, callback))
                return;

            if (FinVizScreenerManager.FinVizScreenerPresetCategory.Equals(category, StringComparison.OrdinalIgnoreCase))
            {
                LoadInstruments4Template(AlroniaAG_TGwwhm.LoadPresetExtension(presetName), presetName, callback);
                return;
            }

            LoadInstrumentsAsync(ASDFuRAwZZUCuMb0x.LoadPreset(presetName), presetName, callback);
#else
            throw new NotSupportedException("The EOD screener's presets, signals and fundamental data come from services that stand nowhere here.");
#endif
        }

        public void AsyncGetInstruments4Signal(string signal, Action<IEnumerable<IInstrument>, Exception> callback)
        {
#if UNRESOLVED_API
            if (EM89kl6rb(ScreenerProviderSignal.ScreenerSignalsCategory, signal, callback))
                return;

            var templateHeader = TemplateManager.Instance.AllTemplatesHeaderList.Where(
                x =>
                string.Equals(x.Category, FinVizScreenerManager.FinVizScreenerSignalCategory, StringComparison.Ordinal)
                && Equals(x.ItemType, TemplateItemType.Signal)
                && string.Equals(x.Name, signal, StringComparison.Ordinal)).FirstOrDefault();

            if (templateHeader == null)
            {
                LoadInstrumentsAsync(ASDFuRAwZZUCuMb0x.LoadTemplateParamsXmlFile(FilterParamSetType.Signal, signal), signal, callback);
                return;
            }

            lock (tU2nbys49U.X21X92iR19(templateHeader))
            {
                var paramsList = templateHeader.ItemParams.OfType<FinVizTemplateItemParam>().ToList();

                var paramsUrl = paramsList.FirstOrDefault((x) => string.Equals("ParamStrings", x.Name, StringComparison.OrdinalIgnoreCase));
                // Throws if no "ParamStrings" item exists, since the comparison runs on a null
                // reference.
                var paramsFilters = paramsList.Where((x) => !paramsUrl.Equals(x)).ToList();

                if (!paramsFilters.Any())
                {
                    LoadInstruments4Template(new FV.Parameters.FilterParametersSet(paramsUrl.Value as string), signal, callback);
                    return;
                }

                var filterParams = new FilterParametersSet();
                filterParams.GeneralOnly = true;

                var groupedByCategory = paramsFilters.GroupBy(x => x.Group);
                foreach (var modeGroup in groupedByCategory)
                {
                    var generalParams = modeGroup.Where(p => p.Type == FilterParameter.GeneralParameterTypeName).ToList();
                    var detailParams = modeGroup.Where(p => p.Type == FilterParameter.DetailParameterTypeName).GroupBy(p => p.DetailFilterName).ToList();

                    FilterParameterGeneral generalParameter;
                    FilterParameterValue filterParameterValue;

                    // Any group other than "Standard" turns on the composite parameter with value
                    // 1, added once however many such groups there are.
                    if (!string.Equals(modeGroup.Key, "Standard", StringComparison.OrdinalIgnoreCase))
                    {
                        generalParameter = filterParams.GeneralParametersTemp.FirstOrDefault(p => p.Name == FilterParametersSet.CompositeParameterName);

                        if (generalParameter == null)
                        {
                            generalParameter = new FilterParameterGeneral()
                            {
                                DataType = "float",
                                Category = FilterParameter.GeneralParameterCategoryName,
                                Name = FilterParametersSet.CompositeParameterName
                            };
                        }

                        generalParameter.Value = 1;

                        if (!filterParams.GeneralParametersTemp.Contains(generalParameter))
                            filterParams.GeneralParametersTemp.Add(generalParameter);
                    }

                    foreach (var parameter in generalParams)
                    {
                        // A filter seen in several groups keeps only the last value, as the
                        // existing entry is updated rather than added again.
                        generalParameter = filterParams.GeneralParametersTemp.FirstOrDefault(p => p.Name == parameter.FilterName);

                        if (generalParameter == null)
                        {
                            generalParameter = new FilterParameterGeneral()
                            {
                                Category = FilterParameter.GeneralParameterCategoryName,
                                Name = parameter.FilterName,
                            };
                        }

                        generalParameter.Value = (double)parameter.Value;

                        if (!filterParams.GeneralParametersTemp.Contains(generalParameter))
                            filterParams.GeneralParametersTemp.Add(generalParameter);
                    }

                    foreach (var detailFilter in detailParams)
                    {
                        var detailCategory = FilterParameter.DetailParameterCategoryNamePrefix + detailFilter.Key;

                        if (!filterParams.DetailParameters.ContainsKey(detailFilter.Key))
                            filterParams.DetailParameters[detailFilter.Key] = new List<FilterParameterValue>();

                        foreach (var parameter in detailFilter)
                        {

                            filterParameterValue = filterParams.DetailParameters[detailFilter.Key].FirstOrDefault(p => p.Name == parameter.FilterName);

                            if (filterParameterValue == null)
                            {
                                filterParameterValue = new FilterParameterValue()
                                {
                                    Category = detailCategory,
                                    Name = parameter.FilterName
                                };
                            }

                            filterParameterValue.Value = (double)parameter.Value;

                            if (!filterParams.DetailParameters[detailFilter.Key].Contains(filterParameterValue))
                                filterParams.DetailParameters[detailFilter.Key].Add(filterParameterValue);
                        }
                    }
                }

                // The composite score is on when the composite parameter was added above.
                if (filterParams.GeneralParametersTemp.Any(x => x.Name == FilterParametersSet.CompositeParameterName))
                    filterParams.CompositeScore = true;
                else
                    filterParams.CompositeScore = false;

                LoadInstrumentsAsync(filterParams, signal, callback);

                return;
            }
#else
            throw new NotSupportedException("The EOD screener's presets, signals and fundamental data come from services that stand nowhere here.");
#endif
        }

#if UNRESOLVED_API
        private void LoadInstruments4Template(FV.Parameters.FilterParametersSet filterParameters, string presetName, Action<IEnumerable<IInstrument>, Exception> callback)
        {
            FV.PluginStates.ClassicTemplate classicTemplate;
            var templateMode = WMF1b3R1V(n7ScuB8MF, q1WSGBV6J, filterParameters, out classicTemplate);
            if (templateMode == null)
            {
                // Blocking here makes the preset load synchronous; the callback has already run
                // when this returns.
                LoadInstrumentsAsync(filterParameters, presetName, callback).WaitAndUnwrapException();
                return;
            }

            switch (((TemplateMode)templateMode.Value))
            {
                case TemplateMode.Finvizclassic:
                    if (classicTemplate == null)
                    {
                        LoadInstrumentsAsync(filterParameters, presetName, callback).WaitAndUnwrapException();
                        break;
                    }

                    ClassicTemplateConverter.LoadClassicTemplateItem(classicTemplate);

                    if (!ValbeZaLicenseManager.Instance.CheckFeature(Features.Screener.FeatureClassic))
                    {
                        var message = Resources.ClassicFundamentalsWarningGetInstrumentExample;
                        // A different warning text is used when the preset belongs to a signal
                        // category.
                        if (new[] { FinVizScreenerManager.FinVizScreenerSignalCategory }.Concat(ValbeZa.FinViz.ClassicSignalInfo.GetInfo(Enums.SignalProviderType.FinvizScreener).Select(x => x.CategoryName)).Contains(presetName, StringComparer.OrdinalIgnoreCase))
                        {
                            message = Resources.ClassicFundamentalsWarningGetInstrumentExample_Fundamental_Filter;
                        }
                        ValbeZaLicenseManager.Instance.LogWarningWhenFeatureNotAvailable(Features.Screener.FeatureClassic, () => message);
                        return;
                    }

                    else if (ValbeZaLicenseManager.Instance.LogWarningWhenFeatureNotAvailable(
                        Features.Screener.FeatureProFeatures,
                        () => Resources.ClassicFundamentalsWarningGetInstrumentExample_ToolTip))
                    {
                        return;
                    }

                    else
                    {
                        var p = FilterParametersSet.Parse(classicTemplate.StrParams);
                        LoadInstrumentsAsync(p, presetName, callback).WaitAndUnwrapException();
                        break;
                    }

                case TemplateMode.EndofdayscreenersingleQuery:
                    LoadInstrumentsAsync(filterParameters, presetName, callback).WaitAndUnwrapException();
                    break;

                default:
                    throw new Exception(new StringBuilder().Append(nameof(LoadInstruments4Template)).Append(@": Mode '").Append(templateMode.Value).Append("' not supported").ToString());
            }
        }
#endif

#if UNRESOLVED_API
        private async Task LoadInstrumentsAsync(FilterParametersSet filterParameters, string instruments, Action<IEnumerable<IInstrument>, Exception> callback)
        {
            var resolvedInstruments = new List<IInstrument>();
            try
            {
                var columns = new[] { new SimpleColumn("Symbol")
                    {
                        Width = 7,
                        Visible = true,
                    } };

                await LoadDataAsync(
                        columns,
                        new[] { "all" }.Join(),
                        filterParameters,
                        null,
                        (r, request, tResult, done, cancelled, exception) =>
                        {
                            try
                            {
                                if (exception != null || cancelled)
                                {
                                    callback(null, exception);
                                    return;
                                }

                                // The first row is the header; a result with only that row yields
                                // no instruments.
                                var d = tResult.Count <= 1 ? new List<IList<object>>() : tResult.Skip(1).ToList();
                                var resolved = (from ia in d
                                                   let symbol = ia[0].ToString()
                                                   select EntityResolver.ResolveSymbol(symbol, AssetCategory.Stock)).ToList();
                                foreach (var q in resolved)
                                    resolvedInstruments.Add(q);
                            }
                            finally
                            {
                                // The callback gets the gathered list once the last chunk arrives,
                                // even if this chunk failed to resolve, unless an error or a
                                // cancellation was already reported.
                                if (done && exception == null && !cancelled)
                                    callback(resolvedInstruments, null);
                            }
                        })
                    .ConfigureAwait(false);
            }
            catch (Exception exc)
            {
                // Also reports failures thrown before any chunk arrives.
                callback(null, exc);
            }
        }
#endif

#if UNRESOLVED_API
        private Uri GetFinVizResourcesUri(bool enabled)
        {
            if (!enabled)
                return null;

            var themeState = ValbeZaThemeStateManager.Instance.Current;

            if (Equals(themeState.Theme.ThemeType, ValbeZaThemeType.Light))
                return new Uri("appres://ValbeZa.EODScreener/Style/CtlFinvizScreenerResources.xaml");

            return new Uri("appres://ValbeZa.EODScreener/Style/CtlFinvizScreenerResourcesDarkTheme.xaml");
        }
#endif

#if UNRESOLVED_API
        private Uri GetEodResourcesUri(bool isLightTheme)
        {
            var result = isLightTheme
                ? new Uri(@"appres://ValbeZa.EODScreener/Style/InternalEod/CtlEODScreenerResources.xaml")
                : new Uri(@"appres://ValbeZa.EODScreener/Style/InternalEod/CtlEODScreenerDarkResources.xaml");

            return result;
        }
#endif

#if UNRESOLVED_API
        private async Task<Uri> GetIndicatorImageUriAsync(string indicatorName)
        {
            var user = UserManager.Instance.Values.FirstOrDefault(x => x.Name == UserManager.DefaultUserName);

            Uri uri = null;
            
            try
            {
                // The image is created at most once per user and indicator within seven days; on
                // failure null is returned.
                uri = new Uri(await CacheDirectory.Instance.GetAsync(
                        nameof(ScreenerManager),
                        UsageStatisticsContext4InternalService, 
                        $"{user.Id}_{indicatorName}_image.bmp",
                        GetImage,
                        DateTime.UtcNow.AddDays(7).AsCet(),
                        CacheExpiry.TemporaryValue)
                );
            }
            catch (Exception ex)
            {
                LogHelper.Warn("Unable to cache data, fallback to original data processing.", ex);
            }

            return uri;

            async Task<string> GetImage()
            {
                Image image = null;
                string result = null;

                LogHelper.Debug("Creating image");

                // Drawing and saving the image runs on the UI thread; a failure there yields an
                // empty path, which makes the Uri constructor throw and the outer handler return
                // null.
                await UiInvoke(() =>
                {
                    try
                    {
                        image = ImageByType.GetImage(indicatorName, "Resources:Icons:", 16, includeAlias: false, label:user.Name);
                        // Only the part after the last dot is used in the file name; a name
                        // without a dot is used whole.
                        var shortName = indicatorName.Substring(indicatorName.LastIndexOf(".", StringComparison.Ordinal) + 1);
                        result = FileHelper.GetTempFile(FileHelper.TempUserFolder, $"{user.Id}_{shortName}_image", "bmp") ?? string.Empty;
                        LogHelper.Debug($"Gonna save image to cache: {result}");
                        image.Save(result);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error("", ex);
                    }
                });

                return result;
            }
        }
#endif

#if UNRESOLVED_API
       private void OpenFinVizScreener()
        {
            var finViz2Screener = new CtlFinVizScreener(null, this);
            finViz2Screener.OnTreeToolbarItemSelectedAction.Add(OnTreeToolbarItemAction);
            MenuPluginHeader = finViz2Screener.Parent.Text;
            MenuPluginHeaderIcon = uxRkygvyB(finViz2Screener.Parent);
            finViz2Screener.Show();

            lock (_finVizScreeners)
            {
                _finVizScreeners.Add(finViz2Screener);
            }
            
        }
#endif

        private void OpenEodScreener()
        {
            var endOfDayScreener = new CtlEodScreener(null, this);
#if UNRESOLVED_API
            endOfDayScreener.OnTreeToolbarItemSelectedAction.Add(OnTreeToolbarItemAction);
#endif
#if UNRESOLVED_API
            MenuPluginHeader = endOfDayScreener.Parent.Text;
            MenuPluginHeaderIcon = uxRkygvyB(endOfDayScreener.Parent);
#endif
            endOfDayScreener.Show();

            lock (_eodScreeners)
            {
                _eodScreeners.Add(endOfDayScreener);
            }
            
        }

#if UNRESOLVED_API
        private void OpenScreeners()
        {
            var finViz2Screener = new CtlFinVizScreener(null, this);
            var endOfDayScreener = new CtlEodScreener(null, this);
            finViz2Screener.OnTreeToolbarItemSelectedAction.Add(OnTreeToolbarItemAction);
#if UNRESOLVED_API
            endOfDayScreener.OnTreeToolbarItemSelectedAction.Add(OnTreeToolbarItemAction);
#endif
            finViz2Screener.Show();
            endOfDayScreener.Show();

            lock (_eodScreeners)
            {
                _eodScreeners.Add(endOfDayScreener);
            }

            lock (_finVizScreeners)
            {
                _finVizScreeners.Add(finViz2Screener);
            }
        }
#endif

        private CtlFinVizScreener RestoreFinVizScreener(FinVizScreenerWorkspaceItemState state)
        {
            CtlFinVizScreener finVizScreener;
            // Screeners created during a restore are built inside the releaser's scope, and added
            // to the list only after it ends.
#if UNRESOLVED_API
            using (new Releaser(IyL1AjnEkjg5XNrpTA))
#endif
            {
                finVizScreener = new CtlFinVizScreener(null, this, state);
#if UNRESOLVED_API
                finVizScreener.OnTreeToolbarItemSelectedAction.Add(OnTreeToolbarItemAction);
#endif
                finVizScreener.FinVizDockUi_Show();
            }

            lock (_finVizScreeners)
            {
                _finVizScreeners.Add(finVizScreener);
            }
            return finVizScreener;
        }

        private CtlEodScreener RestoreEodScreener(EndOfDayScreenerWorkspaceItemState state)
        {
            CtlEodScreener controlEndOfDayScreener;
#if UNRESOLVED_API
            using (new Releaser(IyL1AjnEkjg5XNrpTA))
#endif
            {
                controlEndOfDayScreener = new CtlEodScreener(null, this, state);
#if UNRESOLVED_API
                controlEndOfDayScreener.OnTreeToolbarItemSelectedAction.Add(OnTreeToolbarItemAction);
#endif
                controlEndOfDayScreener.Show();
            }

            lock (_eodScreeners)
            {
                _eodScreeners.Add(controlEndOfDayScreener);
            }
            return controlEndOfDayScreener;
        }

        private CtlEodScreener CreateEodScreener(EndOfDayScreenerWorkspaceItemState state)
        {
            CtlEodScreener endOfDayScreener;
#if UNRESOLVED_API
            using (new Releaser(IyL1AjnEkjg5XNrpTA))
#endif
            {
                endOfDayScreener = new CtlEodScreener(null, this, state);
    #if UNRESOLVED_API
            endOfDayScreener.OnTreeToolbarItemSelectedAction.Add(OnTreeToolbarItemAction);
#endif
                endOfDayScreener.FinVizDockUi_Show();
            }

            lock (_eodScreeners)
            {
                _eodScreeners.Add(endOfDayScreener);
            }
            return endOfDayScreener;
        }

#if UNRESOLVED_API
        private void OnFinVizScreenerStateRequested(object finViz2Screener, EventArgs itemState)
        {
            var finVizScreenerGuiState = (FinVizScreenerGuiState)itemState;

            lock (_finVizScreeners)
            {
                // A screener with the same component index is shown again instead of opening a
                // second one.
                var existingState = _finVizScreeners.Where(a => a.CompleteDataIndex == finVizScreenerGuiState.UniqueComponentIndex).ToList();
                if (existingState.Count > 0)
                {
                    existingState[0].FinVizDockUi_Show();
                }
                else
                {
                    CtlFinVizScreener finVizScreener;
        #if UNRESOLVED_API
            using (new Releaser(IyL1AjnEkjg5XNrpTA))
#endif
                    {
                        finVizScreener = new CtlFinVizScreener(null, this, finVizScreenerGuiState);
                        finVizScreener.OnTreeToolbarItemSelectedAction.Add(OnTreeToolbarItemAction);
                        finVizScreener.FinVizDockUi_Show();
                    }
                    // Added while the list lock is already held, unlike the other open paths.
                    _finVizScreeners.Add(finVizScreener);
                }

            }
        }
#endif
    }
}
