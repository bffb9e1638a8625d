using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using PriceAlertModels;
using TimeAlertModels;
using ValbeZa.Plugins;

namespace ValbeZa.AlertManager
{
    /// <summary>
    /// The alert manager plug-in: price alerts fire when a realtime price of their instrument reaches
    /// the alert's price, time alerts at their time (then again after their iteration); the alerts
    /// are kept in the user directory.
    /// </summary>
    public sealed class AlertManager : PluginBaseImpl, IAlertManager
    {
        internal static readonly Guid PluginId = new Guid("B7A0E1C4-5D2F-4B6E-8C3A-91F4D2E6A705");
        private const string AlertsFileName = "Alerts.xml";

        private readonly List<PriceAlert> _priceAlerts = new List<PriceAlert>();
        private readonly List<TimeAlert> _timeAlerts = new List<TimeAlert>();
        private readonly List<string> _recentSounds = new List<string>();
        private readonly object _file = new object();
        private readonly Dictionary<IInstrument, Level1SubscribeDelegate> _subscriptions = new Dictionary<IInstrument, Level1SubscribeDelegate>();
        private Timer _timeAlertsTimer;
        private int _nextId;

        public override Guid Id
        {
            get { return PluginId; }
        }

        public override string Name
        {
            get { return "AlertManager"; }
        }

        public override string Description
        {
            get { return "Price and time alerts"; }
        }

        public event EventHandler<AlertEventArgs> Alert;

        /// <summary>
        /// Raised when an alert fires.
        /// </summary>
        public event EventHandler<AlertEventArgs> AlertTriggered;

        public override void Load()
        {
            base.Load();
            BaseWorkspaceItemState.RegisterType(typeof(PriceAlertsWorkspaceItemState));
            BaseWorkspaceItemState.RegisterType(typeof(TimeAlertsWorkspaceItemState));
            LoadAlerts();
            _timeAlertsTimer = new Timer(_ => CheckTimeAlerts(DateTime.Now), null, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1));
        }

        public override void Unload()
        {
            _timeAlertsTimer?.Dispose();
            lock (_priceAlerts)
            {
                foreach (var instrument in _subscriptions.Keys.ToList())
                    Unsubscribe(instrument);
            }

            base.Unload();
        }

        #region Price alerts

        public IEnumerable<IPriceAlert> PriceAlerts
        {
            get { lock (_priceAlerts) return _priceAlerts.Cast<IPriceAlert>().ToList(); }
        }

        public IPriceAlert AddPriceAlert(PriceAlertParams @params)
        {
            var alert = new PriceAlert { Id = Interlocked.Increment(ref _nextId) };
            Apply(alert, @params);
            lock (_priceAlerts)
            {
                _priceAlerts.Add(alert);
                Subscribe(alert.Instrument);
            }

            OnAlert(alert, AlertEventArgs.AlertAction.Add);
            return alert;
        }

        public void EditPriceAlert(IPriceAlert alert, PriceAlertParams @params)
        {
            var priceAlert = (PriceAlert)alert;
            lock (_priceAlerts)
            {
                var instrument = priceAlert.Instrument;
                Apply(priceAlert, @params);
                if (instrument != priceAlert.Instrument)
                {
                    UnsubscribeIfUnused(instrument);
                    Subscribe(priceAlert.Instrument);
                }
            }

            OnAlert(alert, AlertEventArgs.AlertAction.Edit);
        }

        public void CancelPriceAlert(IPriceAlert alert)
        {
            var priceAlert = (PriceAlert)alert;
            priceAlert.State = PriceAlertState.Canceled;
            priceAlert.IsActive = false;
            OnAlert(alert, AlertEventArgs.AlertAction.Edit);
        }

        public void RemovePriceAlert(IPriceAlert alert)
        {
            lock (_priceAlerts)
            {
                _priceAlerts.Remove((PriceAlert)alert);
                UnsubscribeIfUnused(alert.Instrument);
            }

            OnAlert(alert, AlertEventArgs.AlertAction.Remove);
        }

        private static void Apply(PriceAlert alert, PriceAlertParams @params)
        {
            alert.Instrument = @params.Instrument;
            alert.Price = @params.Price;
            alert.TriggerOn = @params.TriggerOn == TriggerOnPriceType.None ? TriggerOnPriceType.Last : @params.TriggerOn;
            alert.QuotesProcessMode = Enum.IsDefined(typeof(PriceAlertQuotesProcessMode), @params.QuotesProcessMode) ? @params.QuotesProcessMode : PriceAlertQuotesProcessMode.AnyTimeQuote;
            alert.Reason = @params.Reason;
            alert.IsGlobal = @params.IsGlobal;
            alert.ChartId = @params.ChartId;
            alert.Parameter = @params.Parameter;
            alert.Sound = @params.Sound;
            alert.IsSoundEnabled = @params.IsSoundEnabled;
            alert.Is2SendEMail = @params.Is2SendEmail;
            alert.EMailAddress = @params.EmailAddress;
            alert.Is2ShowPopup = @params.Is2ShowMessageBox;
            alert.IsMobileNotification = @params.IsMobileNotification;
            alert.IsActive = @params.IsActive;
            alert.LastPrice = @params.DefLastPrice;
            alert.State = PriceAlertState.Waiting;
        }

        /// <summary>
        /// A waiting price alert fires when a price it watches reaches its price from the side of the
        /// price seen before (or when the first price seen already stands at it).
        /// </summary>
        internal void ProcessQuote(Level1Quote quote)
        {
            List<PriceAlert> hits = new List<PriceAlert>();
            lock (_priceAlerts)
            {
                var marketplace = Core?.MarketplaceManager;
                foreach (var alert in _priceAlerts.Where(a => a.IsActive && a.State == PriceAlertState.Waiting && Equals(a.Instrument, quote.Instrument)))
                {
                    // An alert for market time only leaves out the quotes outside the market's hours.
                    if (alert.QuotesProcessMode == PriceAlertQuotesProcessMode.MarketTimeOnly && marketplace != null && !marketplace.IsMarketOpen(quote.Instrument, quote.Timestamp))
                        continue;

                    foreach (var price in GetPrices(quote, alert.TriggerOn))
                    {
                        var reached = alert.LastPrice == 0
                            ? price == alert.Price
                            : (alert.LastPrice < alert.Price && price >= alert.Price) || (alert.LastPrice > alert.Price && price <= alert.Price) || price == alert.Price;
                        alert.LastPrice = price;
                        if (reached)
                        {
                            alert.State = PriceAlertState.Activated;
                            alert.LastTriggerTime = quote.Timestamp == default(DateTime) ? DateTime.Now : quote.Timestamp;
                            hits.Add(alert);
                            break;
                        }
                    }
                }
            }

            foreach (var alert in hits)
                Fire(alert);
        }

        private static IEnumerable<double> GetPrices(Level1Quote quote, TriggerOnPriceType triggerOn)
        {
            if ((triggerOn & TriggerOnPriceType.Last) != 0 && quote.LastPrice > 0)
                yield return quote.LastPrice;
            if ((triggerOn & TriggerOnPriceType.Ask) != 0 && quote.AskPrice > 0)
                yield return quote.AskPrice;
            if ((triggerOn & TriggerOnPriceType.Bid) != 0 && quote.BidPrice > 0)
                yield return quote.BidPrice;
        }

        private void Subscribe(IInstrument instrument)
        {
            var realtime = Core?.RealtimeManager;
            if (instrument == null || realtime == null || _subscriptions.ContainsKey(instrument))
                return;

            Level1SubscribeDelegate subscriber = ProcessQuote;
            _subscriptions[instrument] = subscriber;
            realtime.SubscribeLevel1(instrument, subscriber);
        }

        private void UnsubscribeIfUnused(IInstrument instrument)
        {
            if (instrument != null && !_priceAlerts.Any(a => Equals(a.Instrument, instrument)))
                Unsubscribe(instrument);
        }

        private void Unsubscribe(IInstrument instrument)
        {
            Level1SubscribeDelegate subscriber;
            if (!_subscriptions.TryGetValue(instrument, out subscriber))
                return;

            _subscriptions.Remove(instrument);
            Core?.RealtimeManager?.UnsubscribeLevel1(instrument, subscriber);
        }

        #endregion

        #region Time alerts

        public IEnumerable<ITimeAlert> TimeAlerts
        {
            get { lock (_timeAlerts) return _timeAlerts.Cast<ITimeAlert>().ToList(); }
        }

        public ITimeAlert AddTimeAlert(TimeAlertParams @params)
        {
            var alert = new TimeAlert { Id = Interlocked.Increment(ref _nextId) };
            Apply(alert, @params);
            lock (_timeAlerts)
                _timeAlerts.Add(alert);

            OnAlert(alert, AlertEventArgs.AlertAction.Add);
            return alert;
        }

        public void EditTimeAlert(ITimeAlert alert, TimeAlertParams @params)
        {
            lock (_timeAlerts)
                Apply((TimeAlert)alert, @params);

            OnAlert(alert, AlertEventArgs.AlertAction.Edit);
        }

        public void RemoveTimeAlert(ITimeAlert alert)
        {
            lock (_timeAlerts)
                _timeAlerts.Remove((TimeAlert)alert);

            OnAlert(alert, AlertEventArgs.AlertAction.Remove);
        }

        private static void Apply(TimeAlert alert, TimeAlertParams @params)
        {
            alert.OccurrenceDateTime = @params.FirstOccuranceDate;
            alert.Reason = @params.Reason;
            alert.Iteration = @params.Iteration;
            // A one-off alert (no iteration) may leave the type unset; it is kept as days.
            alert.IterationType = Enum.IsDefined(typeof(IterationType), @params.IterationType) ? @params.IterationType : IterationType.Day;
            alert.Parameter = @params.Parameter;
            alert.Sound = @params.Sound;
            alert.IsSoundEnabled = @params.IsSoundEnabled;
            alert.Is2SendEMail = @params.Is2SendEmail;
            alert.EMailAddress = @params.EmailAddress;
            alert.Is2ShowPopup = @params.Is2ShowMessageBox;
            alert.IsMobileNotification = @params.IsMobileNotification;
            alert.IsActive = @params.IsActive;
            alert.Performed = false;
        }

        /// <summary>
        /// Fires each active time alert whose time has come; one with an iteration moves on by its
        /// period, the others are performed.
        /// </summary>
        internal void CheckTimeAlerts(DateTime now)
        {
            List<TimeAlert> hits = new List<TimeAlert>();
            lock (_timeAlerts)
            {
                foreach (var alert in _timeAlerts.Where(a => a.IsActive && !a.Performed && a.OccurrenceDateTime <= now))
                {
                    alert.LastOccurrenceTime = alert.OccurrenceDateTime;
                    alert.LastTriggerTime = now;
                    if (alert.Iteration > 0)
                    {
                        while (alert.OccurrenceDateTime <= now)
                            alert.OccurrenceDateTime = Next(alert.OccurrenceDateTime, alert.IterationType, alert.Iteration);
                    }
                    else
                    {
                        alert.Performed = true;
                    }

                    hits.Add(alert);
                }
            }

            foreach (var alert in hits)
                Fire(alert);
        }

        private static DateTime Next(DateTime time, IterationType type, int iteration)
        {
            switch (type)
            {
                case IterationType.Minute: return time.AddMinutes(iteration);
                case IterationType.Hour: return time.AddHours(iteration);
                case IterationType.Week: return time.AddDays(7 * iteration);
                case IterationType.Month: return time.AddMonths(iteration);
                default: return time.AddDays(iteration);
            }
        }

        #endregion

        #region Common

        /// <summary>
        /// Every alert, price and time.
        /// </summary>
        public IEnumerable<IAlert> Alerts
        {
            get { return PriceAlerts.Cast<IAlert>().Concat(TimeAlerts).ToList(); }
        }

        public void RemoveAlert(IAlert alert)
        {
            if (alert is IPriceAlert)
                RemovePriceAlert((IPriceAlert)alert);
            else if (alert is ITimeAlert)
                RemoveTimeAlert((ITimeAlert)alert);
        }

        public void DeleteAllAlerts()
        {
            foreach (var alert in Alerts)
                RemoveAlert(alert);
        }

        public IEnumerable<string> RecentPriceAlertSounds
        {
            get { lock (_recentSounds) return _recentSounds.ToList(); }
        }

        public void AddRecentPriceAlertSound(string file)
        {
            lock (_recentSounds)
            {
                _recentSounds.Remove(file);
                _recentSounds.Insert(0, file);
            }
        }

        /// <summary>
        /// Opens a chart of the price alert's instrument.
        /// </summary>
        public void Navigate2Instrument(IIndicatorAlert alert)
        {
            var instrument = (alert as IPriceAlert)?.Instrument;
            var timeFrame = Core?.TimeFrameFactory?.Create(DatafeedHistoryPeriodicity.Day, 1);
            if (instrument != null && timeFrame != null)
                Core.ChartManager?.CreateChart(new DatafeedHistoryRequest(instrument, timeFrame, DateTime.Now.AddYears(-1), DateTime.Now));
        }

        public void ShowAlert(IAlert alert, string message)
        {
            Core?.Log?.Info(InfoLogLevel.Alert, Name, message ?? alert.Parameter ?? string.Empty);
            if (alert.Is2ShowPopup)
                Core?.GuiManager?.BeginInvoke(() => Core.GuiManager.HostManager?.MsgBox.ShowMessage(message ?? alert.Parameter ?? string.Empty,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information));
        }

        /// <summary>
        /// The price or time alerts panel of a saved state opens in a document of the main window.
        /// </summary>
        public override IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            var priceAlertsState = state as PriceAlertsWorkspaceItemState;
            if (priceAlertsState != null)
            {
                var prices = new AlertManagerViews.AlertManagerControl(this, priceAlertsState);
                Core.GuiManager?.HostManager?.AddControl(prices, prices.DefaultCaption, prices.DefaultCaption);
                return prices;
            }
            var timeAlertsState = state as TimeAlertsWorkspaceItemState;
            if (timeAlertsState == null)
                return null;
            var panel = new TimeAlertsWorkspace.TimeAlertsPanel(this, timeAlertsState);
            Core.GuiManager?.HostManager?.AddControl(panel, panel.DefaultCaption, panel.DefaultCaption);
            return panel;
        }

        public IAlertManagerGuiHandler GuiHandler
        {
            get { return _guiHandler ?? (_guiHandler = new AlertManagerGuiHandler(this)); }
        }

        private AlertManagerGuiHandler _guiHandler;

        private void Fire(IAlert alert)
        {
            var reason = (alert as IPriceAlert)?.Reason ?? (alert as ITimeAlert)?.Reason;
            ShowAlert(alert, reason);
            OnAlert(alert, AlertEventArgs.AlertAction.Hit);
            AlertTriggered?.Invoke(this, new AlertEventArgs(alert, AlertEventArgs.AlertAction.Hit));
        }

        private void OnAlert(IAlert alert, AlertEventArgs.AlertAction action)
        {
            SaveAlerts();
            Alert?.Invoke(this, new AlertEventArgs(alert, action));
        }

        #endregion

        #region Storage

        /// <summary>
        /// The saved form of the alerts: their parameters, as the add methods take them.
        /// </summary>
        public sealed class AlertsState
        {
            public List<SavedPriceAlert> PriceAlerts { get; set; } = new List<SavedPriceAlert>();

            public List<SavedTimeAlert> TimeAlerts { get; set; } = new List<SavedTimeAlert>();
        }

        public sealed class SavedPriceAlert
        {
            public double Price { get; set; }

            public PriceAlertState State { get; set; }

            public PriceAlertParams Params { get; set; }
        }

        public sealed class SavedTimeAlert
        {
            public DateTime OccurrenceDateTime { get; set; }

            public bool Performed { get; set; }

            public TimeAlertParams Params { get; set; }
        }

        private string AlertsFile
        {
            get { return Path.Combine(Core.GetUserDirectory(), AlertsFileName); }
        }

        private void SaveAlerts()
        {
            if (Core == null)
                return;

            var state = new AlertsState();
            lock (_priceAlerts)
                state.PriceAlerts.AddRange(_priceAlerts.Select(a => new SavedPriceAlert
                {
                    Price = a.Price,
                    State = a.State,
                    Params = new PriceAlertParams
                    {
                        Instrument = a.Instrument as Instrument, TriggerOn = a.TriggerOn, QuotesProcessMode = a.QuotesProcessMode, Reason = a.Reason,
                        IsSoundEnabled = a.IsSoundEnabled, Sound = a.Sound, Is2SendEmail = a.Is2SendEMail, EmailAddress = a.EMailAddress,
                        Is2ShowMessageBox = a.Is2ShowPopup, IsMobileNotification = a.IsMobileNotification, IsGlobal = a.IsGlobal,
                        Parameter = a.Parameter, ChartId = a.ChartId
                    }
                }));
            lock (_timeAlerts)
                state.TimeAlerts.AddRange(_timeAlerts.Select(a => new SavedTimeAlert
                {
                    OccurrenceDateTime = a.OccurrenceDateTime,
                    Performed = a.Performed,
                    Params = new TimeAlertParams
                    {
                        Reason = a.Reason, Iteration = a.Iteration, IterationType = a.IterationType, IsSoundEnabled = a.IsSoundEnabled,
                        Sound = a.Sound, Is2SendEmail = a.Is2SendEMail, EmailAddress = a.EMailAddress, Is2ShowMessageBox = a.Is2ShowPopup,
                        IsMobileNotification = a.IsMobileNotification, Parameter = a.Parameter
                    }
                }));

            lock (_file)
                using (var writer = new StreamWriter(AlertsFile))
                    new XmlSerializer(typeof(AlertsState)).Serialize(writer, state);
        }

        private void LoadAlerts()
        {
            if (!File.Exists(AlertsFile))
                return;

            AlertsState state;
            using (var reader = new StreamReader(AlertsFile))
                state = (AlertsState)new XmlSerializer(typeof(AlertsState)).Deserialize(reader);

            foreach (var saved in state.PriceAlerts)
            {
                saved.Params.Price = saved.Price;
                saved.Params.IsActive = saved.State != PriceAlertState.Canceled;
                var alert = new PriceAlert { Id = Interlocked.Increment(ref _nextId) };
                Apply(alert, saved.Params);
                alert.State = saved.State;
                lock (_priceAlerts)
                {
                    _priceAlerts.Add(alert);
                    if (alert.State == PriceAlertState.Waiting)
                        Subscribe(alert.Instrument);
                }
            }

            foreach (var saved in state.TimeAlerts)
            {
                saved.Params.FirstOccuranceDate = saved.OccurrenceDateTime;
                saved.Params.IsActive = true;
                var alert = new TimeAlert { Id = Interlocked.Increment(ref _nextId) };
                Apply(alert, saved.Params);
                alert.Performed = saved.Performed;
                lock (_timeAlerts)
                    _timeAlerts.Add(alert);
            }
        }

        #endregion
    }
}
