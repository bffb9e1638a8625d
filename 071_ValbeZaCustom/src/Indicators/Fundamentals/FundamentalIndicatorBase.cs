/*
 * Base class for indicators that read fundamental values, which are loaded by IndicatorId and the
 * financial period through FundamentalDataLoader and waited for synchronously. OnInit resets the
 * cache and token source, and adds one output except for date-based indicators. It then checks the
 * fundamental licence and removes the indicator from its chart when the check fails. OnCalculate
 * loads and sorts the values once, then plots on each bar the latest value dated at or before it.
 * OnStop cancels any load and drops the cache so the next run reloads; OnDispose also disposes the
 * source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom.Indicators.Fundamentals
{
    public abstract class FundamentalIndicatorBase : LicensedIndicatorBase, IFunamentalIndicator
    {
        /// <summary>
        /// Passed to the loader as the series to fetch, and used as the output's name.
        /// </summary>
        protected string IndicatorId { get; }

        /// <summary>
        /// Null means not yet loaded: OnInit and OnStop reset it, and OnCalculate fills it.
        /// </summary>
        private IList<FundamentalIndicatorValue> cachedData;
        private CancellationTokenSource cancellationTokenSource;

        private protected virtual string IndicatorName { get; }

        [Browsable(false)]
        public override ITimeFrame CalculationUpdatesTimeFrame { get; set; }= ValbeZa.Plugins.TimeFrame.Day1;

        [Browsable(false)]
        public override IDataSeries InSeries { get; set; }

        [Browsable(false)]
        public override IInstrument Instrument { get; set; }

        [Browsable(false)]
        public override ITimeFrame TimeFrame { get; set; }

        [Browsable(false)] public override PriceType InputPriceType { get; set; } = PriceType.Close;

        public override string DisplayName => $"{base.DisplayName}";

        [InputParameter] public FinancialPeriod FinancialPeriod { get; set; }

        protected FundamentalIndicatorBase(string indicatorId)
        {
            IndicatorId = indicatorId;
        }

        /// <summary>
        /// For indicators that name themselves through IndicatorName, which is then their id.
        /// </summary>
        protected FundamentalIndicatorBase()
        {
            // A virtual property read in a base constructor runs the subclass override before the
            // subclass constructor body, so the override must not rely on subclass fields.
            IndicatorId = IndicatorName;
        }

        public override bool IsReleased()
        {
            return IsReleased(validator => validator is IFundamentalLicenseValidator);
        }

        protected override void OnInit()
        {
            PriceType = PriceType.Close;
            CalculateOnClosedBar = false;
CalculationUpdatesTimeFrame = ValbeZa.Plugins.TimeFrame.Day1;
            cancellationTokenSource = new CancellationTokenSource();
            // Cleared so that the first OnCalculate after initialisation loads the values again.
            cachedData = null;
            // The value indicators plot one line; the date-based ones mark dates instead.
            if (!(this is FundamentalDateBasedIndicator))
                Add(new OutputDescriptor(System.Drawing.Color.Blue, IndicatorId ?? GetType().Name));

            // The result is ignored; a failing check already logs and removes the indicator inside
            // the call.
            VerifyIfDependencyAssemblyIsLoaded();

        }

        protected override void OnDispose()
        {
            base.OnDispose();
            if (cancellationTokenSource == null)
                return;
            cancellationTokenSource.Cancel();
            cancellationTokenSource.Dispose();
        }

        /// <summary>
        /// Each bar shows the latest value the fundamental data gives at its time (loaded once, for
        /// the chosen financial period); nothing before the first value.
        /// </summary>
        protected override void OnCalculate()
        {
            // Date-based indicators get no output, so there is nothing to set.
            if (Outputs.Count == 0)
                return;
            if (cachedData == null)
                cachedData = LoadData(DateTime.MinValue, FinancialPeriod).Where(v => v != null).OrderBy(v => v.Date).ToList();
            // For values dated d1 < d2 < d3 and a bar time between d2 and d3, this picks d2's
            // value.
            FundamentalIndicatorValue current = cachedData.LastOrDefault(v => v.Date <= Time[0]);
            if (current != null)
                Outputs[0].Set(current.Value);
        }

        /// <summary>
        /// A load still running is cancelled and the values are loaded again at the next start.
        /// </summary>
        protected override void OnStop()
        {
            if (cancellationTokenSource != null)
                cancellationTokenSource.Cancel();
            cachedData = null;
        }

        public override string ToString()
        {
            // Only the financial period appears, not the indicator id.
            return FinancialPeriod.ToString();
        }

        protected IEnumerable<FundamentalIndicatorValue> LoadData(DateTime fromDate,
            FinancialPeriod? financialPeriod)
        {
            async Task<IEnumerable<FundamentalIndicatorValue>> LoadDataAsync()
            {
                // Loaded values are stored in the cache only for an online-activated licence.
                var canSaveToCache = Core != null && Core.LicenseValidator != null && Core.LicenseValidator.IsLicenseOnlineActivated;
                return await FundamentalDataLoader.Instance.LoadIndicatorValuesAsync(Instrument,
                    financialPeriod, fromDate, IndicatorId, canSaveToCache, cancellationTokenSource.Token);
            }

            var task = LoadDataAsync();
            // This blocks the calling thread until the load ends; a failure surfaces from Wait as
            // an AggregateException.
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// Takes this indicator off its chart.
        /// </summary>
        private void RemoveFromChart()
        {
            if (Chart != null)
                Chart.Indicators.Remove(this);
        }

        private bool VerifyIfDependencyAssemblyIsLoaded()
        {
            // The instance is authorised only through a validator that implements
            // IFundamentalLicenseValidator.
            var isOk = IsAuthorizedInstance(validator => validator is IFundamentalLicenseValidator);

            if (!isOk)
            {
                Log(
                    $"{DisplayName}: Depends on a plugin Possible Plugins: 'SolvaRaLib_MarketData' or are NOT licensed on your account.",
                    InfoLogLevel.Warning);
                RemoveFromChart();
            }

            return isOk;
        }
    }
}
