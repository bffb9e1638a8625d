/*
 * Keeps one schedule description per exchange in an array indexed by the exchange's enum value.
 * Init loads that array from the user's config, and the query methods then convert a given time
 * into the exchange's own zone and test it against that exchange's periods. SetExchangeDescription
 * stores one entry, writes the whole set back through the Saver and raises
 * ExchangeDescriptionsChanged. Load starts a job that runs every minute to apply any due time-zone
 * shifts, and PreUnload cancels it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.JobsScheduling;
using ValbeZa.Plugins.Utils;
using TimeZoneInfo = System.TimeZoneInfo;

namespace ValbeZa.MarketplaceManager
{
    public sealed class MarketplaceManager : PluginBaseImpl, IMarketplaceManager
    {
        private static readonly Guid PluginId;
        internal static readonly int ExchangesTypeLength;

        /// <summary>
        /// One slot per enum name, indexed by the cast enum value, so the enum's values must run
        /// 0..n-1. A slot stays null when no description was loaded or set for that exchange.
        /// </summary>
        private readonly ExchangeDescription[] exchangeDescriptions = new ExchangeDescription[ExchangesTypeLength];
        /// <summary>
        /// Kept so that PreUnload can cancel the recurring job started in Load.
        /// </summary>
        private IJobDescriptor updateJob;
        private EventHandler exchangeDescriptionsChanged;
        private Saver saver;

        public override Guid Id
        {
            get
            {
                return MarketplaceManager.PluginId;
            }
        }

        internal string LogSource
        {
            get
            {
                return this.Name;
            }
        }

        public override string Name
        {
            get
            {
                return nameof(MarketplaceManager);
            }
        }

        public override string Description
        {
            get
            {
                return nameof(MarketplaceManager);
            }
        }

        public override void Init(ICore core)
        {
            base.Init(core);
            // The Saver must exist before LoadState, which reads through the Saver property.
            this.saver = new Saver(System.IO.Path.Combine(core.GetUserDirectory(), "Config", "Marketplace.xml"));
            this.LoadState();
            // With an empty list, All returns true, so the reload below always runs.
            if (!CheckTimeZoneInformation(new List<TimeShiftDesc>()))
                return;
            this.ReloadTimeZoneInformation(new List<TimeShiftDesc>());
        }

        public override ValbeZa.Plugins.Features.IFeature[] GetRequiredFeatures()
        {
            return null;
        }

        public override void Load()
        {
            var now = DateTime.Now;
            // First run is at the start of the next whole minute, then every minute. At 10:42:37
            // the first run is 10:43:00. At minute 59, AddMinutes(60) rolls over into the next
            // hour.
            this.updateJob = Core.JobsScheduler.EnqueueJob("Update exchange schedule and timezone information", new ActionJob(job => this.UpdateExchangeInformation()),
                now.Date.AddHours(now.Hour).AddMinutes(now.Minute + 1), TimeSpan.FromMinutes(1.0));
        }

        public override void PreUnload()
        {
            if (updateJob != null)
                Core.JobsScheduler.CancelJob(updateJob.Id);
        }

        public IExchangeDescription GetExchangeDescription(Exchanges exchange)
        {
            // An enum value outside the array's range throws IndexOutOfRangeException. An exchange
            // with no description returns null.
            return this.exchangeDescriptions[(int)exchange];
        }

        public IEnumerable<ExchangeDescription> GetDefaultSettings()
        {
            // Lazy: each enumeration reads the array as it is then and skips empty slots. Each
            // result is a new object, so changing it does not touch the stored descriptions.
            foreach (ExchangeDescription exchangeDescription in this.exchangeDescriptions.Where(d => d != null))
            {
                Exchanges exchange = exchangeDescription.Exchange;
                // The zone is copied by its standard name rather than by its Id.
                string timeZoneId = exchangeDescription.TimeZone.StandardName;

                yield return new ExchangeDescription()
                {
                    MarketOpen = exchangeDescription.MarketOpen.ToExchangeTime(exchange),
                    SessionClose = exchangeDescription.SessionClose.ToExchangeTime(exchange),
                    Reversal = exchangeDescription.Reversal.ToExchangeTime(exchange),
                    FlattenPositions = exchangeDescription.FlattenPositions.ToExchangeTime(exchange),
                    TradeFreeSessions = (List<TradingFreeTimePeriod>)exchangeDescription.TradeFreeSessions.Where(period => true).Select(period => new TradingFreeTimePeriod()
                    {
                        From = period.From.ToExchangeTime(exchange),
                        To = period.To.ToExchangeTime(exchange)
                    }).ToList(),
                    TimeZoneId = timeZoneId,
                    Exchange = exchange
                };
            }
        }

        /// <summary>
        /// Open on a weekday (in exchange time) within the trading hours and outside the trade-free
        /// sessions; an exchange with no description is always open.
        /// </summary>
        public bool IsMarketOpen(IInstrument instrument, DateTime dt)
        {
            // The weekend test uses the exchange-time day. A UTC time that falls on Saturday in
            // the exchange's zone is closed whatever the trading hours say.
            var d = this.exchangeDescriptions[(int)instrument.Exchange];
            if (d == null)
                return true;
            var exchangeTime = d.Convert2ExchangeTimeZone(dt);
            return exchangeTime.DayOfWeek != DayOfWeek.Saturday && exchangeTime.DayOfWeek != DayOfWeek.Sunday
                && d.OriginalTradingHours.IsDateTimeIn(exchangeTime) && !IsTradeFreeSession(d.Exchange, dt);
        }

        /// <summary>
        /// From the exchange's reversal time to its close.
        /// </summary>
        public bool IsReversalTime(Exchanges exchange, DateTime dt)
        {
            var d = this.exchangeDescriptions[(int)exchange];
            return d != null && d.OriginalReversalTimesHours.Any(p => p.IsDateTimeIn(d.Convert2ExchangeTimeZone(dt)));
        }

        public bool IsTradeFreeSession(Exchanges exchange, DateTime dt)
        {
            var d = this.exchangeDescriptions[(int)exchange];
            return d != null && d.TradeFreeSessions.Any(p => p.IsDateTimeIn(d.Convert2ExchangeTimeZone(dt)));
        }

        /// <summary>
        /// From the exchange's flatten time to its close, or in a trade-free session that is to be flat.
        /// </summary>
        public bool IsToFlatten(Exchanges exchange, DateTime dt)
        {
            var d = this.exchangeDescriptions[(int)exchange];
            if (d == null)
                return false;
            var exchangeTime = d.Convert2ExchangeTimeZone(dt);
            // A flatten time of zero turns off the flatten window. For example, with flatten 15:45
            // and close 16:00, an exchange time of 15:50 lies in the window.
            return d.FlattenPositions.TimeOfDay != TimeSpan.Zero && new TimePeriod { StartTime = d.FlattenPositions.TimeOfDay, EndTime = d.SessionClose.TimeOfDay }.IsDateTimeIn(exchangeTime)
                || d.TradeFreeSessions.Any(p => p.IsFlat && p.IsDateTimeIn(exchangeTime));
        }

        public event EventHandler ExchangeDescriptionsChanged
        {
            add
            {
                this.exchangeDescriptionsChanged += value;
            }
            remove
            {
                this.exchangeDescriptionsChanged -= value;
            }
        }

        internal void SetExchangeDescription(IExchangeDescription description)
        {
            // The cast throws InvalidCastException for any IExchangeDescription that is not an
            // ExchangeDescription. A second description for the same exchange replaces the first.
            this.exchangeDescriptions[(int)description.Exchange] = (ExchangeDescription)description;
            // The whole set is saved before subscribers are told, so handlers see state that is
            // already on disk.
            this.OnSettingsChanged(this, EventArgs.Empty);
            this.OnExchangeDescriptionsChanged();
        }

        internal void OnExchangeDescriptionsChanged()
        {
            // Copying the delegate first means a handler removed after the null check cannot leave
            // a null to invoke.
            EventHandler handler = this.exchangeDescriptionsChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// The descriptions kept in the user's Config/Marketplace.xml, or the exchange schedules
        /// shipped beside the program until the user has changed one.
        /// </summary>
        private void LoadState()
        {
            var defaults = System.IO.Path.Combine(Core.InstallDir, "ValbeZa.MarketplaceManager.Exchanges.xml");
            var state = this.Saver.Load<MarketplaceState>(defaults);
            // A null state leaves every slot null. When two entries name the same exchange, the
            // later one wins.
            foreach (var description in state?.Exchanges ?? new List<ExchangeDescription>())
                this.exchangeDescriptions[(int)description.Exchange] = description;
        }

        /// <summary>
        /// True when every shift names a zone that this machine knows.
        /// </summary>
        private bool CheckTimeZoneInformation(List<TimeShiftDesc> timeShifts)
        {
            return timeShifts.All(DelegateCache.Instance.IsValidTimeShift);
        }

        internal IEnumerable<IExchangeDescription> ExchangeDescriptions
        {
            get
            {
                // Includes the null slots. Callers such as OnSettingsChanged filter them out.
                return (IEnumerable<IExchangeDescription>)this.exchangeDescriptions.ToList<IExchangeDescription>();
            }
        }

        internal Saver Saver
        {
            get
            {
                return this.saver;
            }
        }

        private void OnSettingsChanged(object sender, EventArgs e)
        {
            // Rewrites the full set of non-null descriptions, not just the changed one.
            this.Saver.Save<MarketplaceState>(new MarketplaceState()
            {
                Exchanges = (this.ExchangeDescriptions.Where(d => d != null).Select<IExchangeDescription, ExchangeDescription>((Func<IExchangeDescription, ExchangeDescription>)(d => (ExchangeDescription)d)).ToList<ExchangeDescription>())
            });
        }

        /// <summary>
        /// Moves each exchange whose time-zone shift has come (a valid, active shift) to its new zone,
        /// then tells the subscribers when any moved.
        /// </summary>
        private void ReloadTimeZoneInformation(List<TimeShiftDesc> timeZones)
        {
            // A shift is due only when its source zone exists here, its target zone is set, and
            // its shift instant is at or before now (UTC).
            var due = timeZones.Where(DelegateCache.Instance.IsValidTimeShift).Where(DelegateCache.Instance.IsShiftActive)
                .Where(t => DelegateCache.Instance.GetNearestTimeShiftUtc(t) <= DateTime.UtcNow).ToList();
            foreach (var shift in due)
            {
                var description = this.exchangeDescriptions[(int)shift.Exchange];
                if (description != null)
                    description.TimeZoneId = shift.ToTimeZone;
            }
            // The event fires whenever at least one shift is due, even if none of their exchanges
            // has a description. Nothing is saved here, because OnSettingsChanged is not called.
            if (due.Count > 0)
                this.OnExchangeDescriptionsChanged();
        }

        private void UpdateExchangeInformation()
        {
            DateTime begin = DateTime.UtcNow;


            try
            {
                List<TimeShiftDesc> timeZones = new List<TimeShiftDesc>();

                this.ReloadTimeZoneInformation(timeZones);
            }
            catch (Exception ex)
            {
                // The failure is logged and not rethrown, so the recurring job keeps running.
                Core.OnTraceMessage(this.LogSource + ": Failed to check for updates in the time zone information.", TraceMessageType.Error, ex);
            }
            finally
            {
                // Runs after a failure too, so every run logs its elapsed time.
                Core.OnTraceMessage(this.LogSource + ": " + string.Format("Exchange and Time Zone Information Update Complete in {0}", DateTime.UtcNow.Subtract(begin)), TraceMessageType.Info, null);
            }
        }

        static MarketplaceManager()
        {
            PluginId = new Guid("C142425D-6609-4d10-852B-CEEA6B26CB07");
            // Counts the enum's names, which sizes the descriptions array.
            ExchangesTypeLength = Enum.GetNames(typeof(Exchanges)).Length;
        }

        [Serializable]
        internal sealed class DelegateCache
        {
            public static readonly MarketplaceManager.DelegateCache Instance;
            public static Func<ITradingFreeTimePeriod, bool> FreePeriodFilter;
            public static Func<IExchangeDescription, TimeZoneInfo> ExchangeTimeZoneSelector;
            public static Func<TimeZoneInfo, bool> TimeZoneFilter;
            public static Func<TimeShiftDesc, bool> ShiftFilter;
            public static Func<TimeShiftDesc, DateTime> ShiftTimeSelector;
            public static Func<IExchangeDescription, Exchanges> DescriptionExchangeSelector;
            public static Func<IExchangeDescription, Exchanges> ExchangeKeySelector;
            public static Func<TimeShiftDesc, bool> ActiveShiftFilter;
            public static Func<IExchangeDescription, Exchanges> ExchangeLookup;
            public static Func<TimeShiftDesc, TimeZoneInfo> ShiftTimeZoneSelector;
            public static Func<TimeShiftDesc, TimeZoneInfo> ShiftZoneInfoSelector;

            static DelegateCache()
            {
                Instance = new DelegateCache();
            }

            internal static TimeZoneInfo FindTimeZone(string name)
            {
                if (string.IsNullOrEmpty(name))
                    return null;
                // Searches the machine's zones on each call and matches by either Id or
                // StandardName. Null or empty names return null before any search.
                return TimeZoneInfo.GetSystemTimeZones().FirstOrDefault(tz => tz.Id == name || tz.StandardName == name);
            }

            internal bool IsPeriodOpen(ITradingFreeTimePeriod period)
            {
                return true;
            }

            internal TimeZoneInfo GetTimeZone(IExchangeDescription ed)
            {
                return ed.ExchangeTimeZone;
            }

            internal bool IsValidTimeZone(TimeZoneInfo tz)
            {
                return tz != null;
            }

            internal bool IsValidTimeShift(TimeShiftDesc x)
            {
                // Only the source zone is checked. The target zone is tested separately by
                // IsShiftActive.
                return FindTimeZone(x.FromTimeZone) != null;
            }

            internal DateTime GetNearestTimeShiftUtc(TimeShiftDesc x)
            {
                return x.NearestTimeShiftUtc;
            }

            internal Exchanges GetExchange(IExchangeDescription d)
            {
                return d.Exchange;
            }

            internal Exchanges GetExchangeForDescription(IExchangeDescription d)
            {
                return d.Exchange;
            }

            internal bool IsShiftActive(TimeShiftDesc d)
            {
                return d.ToTimeZone != null;
            }

            internal Exchanges GetExchangeKey(IExchangeDescription d)
            {
                return d.Exchange;
            }

            internal TimeZoneInfo GetShiftTimeZone(TimeShiftDesc d)
            {
                // Resolves the source zone, while GetShiftTimeZoneInfo below resolves the target
                // zone.
                return FindTimeZone(d.FromTimeZone);
            }

            internal TimeZoneInfo GetShiftTimeZoneInfo(TimeShiftDesc d)
            {
                return FindTimeZone(d.ToTimeZone);
            }
        }

        private sealed class TimePeriodCapture
        {
            public DateTime CapturedTime;

            internal bool IsTimePeriodActive(ITimePeriod period)
            {
                // True while the period's start on the captured day is still ahead of the captured
                // time.
                return period.GetStartDt(this.CapturedTime.Date) > this.CapturedTime;
            }
        }

        private sealed class FreeTimeCapture
        {
            public DateTime CapturedTime;

            internal bool IsInFreePeriod(ITradingFreeTimePeriod period)
            {
                // True once the period's end on the captured day has already passed.
                return period.GetEndDt(this.CapturedTime.Date) < this.CapturedTime;
            }
        }

        private sealed class FreePeriodCapture
        {
            public DateTime CapturedTime;

            internal bool IsFreePeriodActive(ITradingFreeTimePeriod period)
            {
                return period.GetStartDt(this.CapturedTime.Date) > this.CapturedTime;
            }
        }

        private sealed class ExchangeCapture
        {
            public TimeShiftDesc Shift;
            public MarketplaceManager Owner;

            internal bool MatchesExchange(IExchangeDescription d)
            {
                return d.Exchange == this.Shift.Exchange;
            }

            internal void ScheduleJob(IJobDescriptor jobDesc)
            {
                this.Owner.Core.JobsScheduler.EnqueueJob(jobDesc.Name, jobDesc.Job, jobDesc.ScheduleTimestamp);
            }

            internal bool HasExchange(IExchangeDescription d)
            {
                return d.Exchange == this.Shift.Exchange;
            }
        }

        private sealed class ShiftArrayHolder
        {
            public TimeShiftDesc[] Shifts;

            internal bool HasDescription(IExchangeDescription d)
            {
                // Returns true only when no shift names the description's exchange.
                return !((IEnumerable<TimeShiftDesc>)this.Shifts).Any<TimeShiftDesc>((Func<TimeShiftDesc, bool>)(tz => tz.Exchange == d.Exchange));
            }
        }

        private sealed class DescriptionHolder
        {
            public IExchangeDescription Description2;

            internal bool MatchesShift(TimeShiftDesc tz)
            {
                return tz.Exchange == this.Description2.Exchange;
            }
        }

        private sealed class ZoneHolder
        {
            public TimeZoneInfo TimeZone;

            internal bool MatchesInstrument(IInstrument i)
            {
                // An instrument with no description or no zone matches. Otherwise the standard
                // names must be equal.
                return i.ExchangeDescription == null || i.ExchangeDescription.ExchangeTimeZone == null || i.ExchangeDescription.ExchangeTimeZone.StandardName == this.TimeZone.StandardName;
            }
        }
    }
}
