using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;
#if UNRESOLVED_API // the namespace stands nowhere
using ValbeZa.Plugins.Series;
#endif
using ValbeZa.UserCode;
using Xml = System.Xml.Serialization;

namespace ValbeZa.Custom.Indicators
{
    /// <summary>
    /// Base for indicators that follow one option contract of the charted instrument; subclasses
    /// decide which contract through OptionInstrumentSelector.
    /// </summary>
    public abstract class OptionIndicatorBase : LicensedIndicatorBase, IOptionIndicator
    {
        protected const string OptionParametersCategory = "Option Update";
        protected const string OptionGeneralCategory = "Option";

        protected static readonly Color PutsDefaultColor = Color.DarkCyan;
        protected static readonly Color CallsDefaultColor = Color.DeepPink;

        protected IInstrument _subscribedOptionInstrument;

        protected readonly Dictionary<OptionUpdateType, OptionOutColor> OptionFields;

        [Description("Show warning if no options available")]
        [DisplayName("Show warnings")]
        [Category("Warnings")]
        public bool ShowWarningIfNoOptions { get; set; } = true;

        /// <summary>
        /// Runs the selector on every read, so each check repeats the option lookup and can change
        /// as contracts expire.
        /// </summary>
        [Xml.XmlIgnore]
        protected bool IsOptionExists => OptionInstrumentSelector() != null;

        /// <summary>
        /// When the chart itself shows an option, its underlying is used, so option lookups always
        /// start from the underlying.
        /// </summary>
#if UNRESOLVED_API // the Option class stands nowhere: an instrument with option info has its underlying as master
        protected IInstrument ChartInstrument => Instrument as Option == null ?
                                            Instrument : (Instrument as Option)?.UnderlyingInstrument;
#else
        protected IInstrument ChartInstrument => Instrument == null || !Instrument.HasOptionInfo ?
                                            Instrument : Instrument.MasterInstrument;
#endif

        /// <summary>
        /// The option fields plotted, each with the output series it is plotted in.
        /// </summary>
        protected readonly Dictionary<OptionUpdateType, DataSeries> InputPlotGroupMap = new Dictionary<OptionUpdateType, DataSeries>();

        /// <summary>
        /// The updates received for the subscribed option, oldest first.
        /// </summary>
        private readonly List<OptionUpdate> _optionUpdates = new List<OptionUpdate>();

        private OptionUpdatesSubscribeDelegate _optionUpdatesReceiver;

        private const string NoDataAlertTag = "OptionNoDataAlert";

        protected abstract IInstrument OptionInstrumentSelector();
        
        public override bool IsReleased()
        {
            return IsReleased(IsLicenseValid);
        }

        protected void InitOptions()
        {
            // Indicators that are not single-instrument skip subscription, parameters and the
            // warning setup entirely.
            if (!this.SingleInstrument) return;

            IInstrument optionInstrument = OptionInstrumentSelector();
            SubscribeOption(optionInstrument);


            InitParameters();

            // The alert is loaded whenever warnings are on, whether or not an option was found.
            if (ShowWarningIfNoOptions)
                LoadNoDataAlert("There is no options. No Data");
            else
                RemoveNoDataAlert();
        }

        protected virtual void InitParameters()
        {
        }

        /// <summary>
        /// One output, in the colour of the option type, carries the chosen field; then the
        /// contract is subscribed.
        /// </summary>
        protected void InitFieldOutput(OptionUpdateType field, OptionType optionType, string captionParameter)
        {
            Add(new OutputDescriptor(optionType == OptionType.Put ? PutsDefaultColor : CallsDefaultColor, $"{GetType().Name} {field}"));
            InputPlotGroupMap.Clear();
            InputPlotGroupMap[field] = Outputs[0];
            SetCaptionWithParameter(captionParameter);
            InitOptions();
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            // Re-runs the selector, so the stored instrument is unsubscribed only if some option
            // is still found at dispose time.
            if (IsOptionExists)
                UnsubscribeOption(_subscribedOptionInstrument);
        }

        protected void SetCaptionWithParameter(string descriptionParameter)
        {
            if (this.SingleInstrument)
            {
                Caption = $"{this.GetType().Name} ({descriptionParameter})";
            }
        }


        protected virtual bool SingleInstrument => true;

        /// <summary>
        /// Last update to selected option
        /// </summary>
        protected OptionUpdate GetActualOptionUpdate(OptionUpdateType? updateType = null)
        {
#if UNRESOLVED_API // the input instruments' UpdateCache and ActualDayData stand nowhere: the updates received are kept here
            // get top input instrument to work with multiline abd report type Data
            var inputInstrument = InputPlotGroupMap.First().Key;
            // Updates stamped after the chart's current bar are ignored; with a type given, the
            // latest update of that type wins, otherwise the latest of any type.
            var optionUpdate = inputInstrument.UpdateCache
                .OfType<OptionUpdate>()
                .Where(x => x.Timestamp <= inputInstrument.ActualDayData.Time) // не может быть больше чем актуальная бара на чарте
                .LastOrDefault(x => updateType == null || x.UpdateType == updateType);
#else
            // Updates stamped after the chart's current bar are ignored; with a type given, the
            // latest update of that type wins, otherwise the latest of any type.
            DateTime actualBarTime = Time[0];
            var optionUpdate = _optionUpdates
                .Where(x => x.Timestamp <= actualBarTime)
                .LastOrDefault(x => updateType == null || (x.Update & updateType.Value) != 0);
#endif
            return optionUpdate;
        }

        protected bool IsTimeWithinRange(DateTime time)
        {
#if UNRESOLVED_API // the input instruments' ActualDayData and interval starts stand nowhere: the chart's bars give them
            // The first map key is taken as the reference instrument when several lines are
            // plotted.
            var inputInstrument = InputPlotGroupMap.First().Key;
            var actualDayTime = inputInstrument.ActualDayData.Time;
            // True for times from the start of the current interval through the start of the next
            // one, both ends included.
            return time >= inputInstrument.GetIntervalStart(actualDayTime) &&
                   time <= inputInstrument.GetIntervalStart(inputInstrument.GetNextIntervalStart(actualDayTime));
#else
            var actualDayTime = Bars.FitDateTimeToTimeFrame(Time[0]);
            // True for times from the start of the current interval through the start of the next
            // one, both ends included.
            return time >= actualDayTime &&
                   time <= Bars.GetSuspectedBarDate(actualDayTime, 1);
#endif
        }

        protected static double GetRawValue(OptionUpdate update, OptionUpdateType field)
        {
            switch (field)
            {
                case OptionUpdateType.Ask:
                    return update.AskPrice;
                case OptionUpdateType.Bid:
                    return update.BidPrice;
                case OptionUpdateType.Last:
                    return update.LastPrice;
                case OptionUpdateType.Volume:
                    return update.Volume;
                case OptionUpdateType.OpenInterest:
                    return update.OpenInterest;
                case OptionUpdateType.BidSize:
                    return update.BidSize;
                case OptionUpdateType.AskSize:
                    return update.AskSize;
                case OptionUpdateType.ImpliedVolatility:
                    return update.ImpliedVolatility;
                case OptionUpdateType.Delta:
                    return update.Delta;
                case OptionUpdateType.Gamma:
                    return update.Gamma;
                case OptionUpdateType.Vega:
                    return update.Vega;
                case OptionUpdateType.Theta:
                    return update.Theta;
#if UNRESOLVED_API // OptionUpdate.ProjPrice stands nowhere
                case OptionUpdateType.ProjPrice:
                    return update.ProjPrice;
#endif
                default:
                    // Unlisted update types fail loudly instead of plotting a default value.
                    throw new ArgumentException("OptionUpdateType unknown");
            }
        }

        protected void SubscribeOption(IInstrument instrument)
        {
            // A null instrument only clears the stored reference; the update handler keeps
            // whatever was set before.
            if (instrument == null)
            {
                _subscribedOptionInstrument = null;
                return;
            }

            _subscribedOptionInstrument = instrument;

            if (SingleInstrument)
                ClearOutputValues();

            // Output is cleared before the handler is attached, so old values never mix with the
            // new contract's updates.
            OptionUpdatedAction = OnOptionUpdate;
            Core.RealtimeManager.SubscribeOptionUpdates(instrument, OptionUpdatesReceiver);
        }

        protected void UnsubscribeOption(IInstrument optionInstrument)
        {
#if UNRESOLVED_API // IInstrument.MarketDataConnector and DataSubscriber stand nowhere: the realtime manager takes the subscription back
            // The feed is released only when the instrument has a market data connector; the
            // handler is detached in every case.
            if (optionInstrument?.MarketDataConnector != null)
                new DataSubscriber().Unsubscribe(true, optionInstrument);
#else
            if (optionInstrument != null)
                Core.RealtimeManager.UnsubscribeOptionUpdates(optionInstrument, OptionUpdatesReceiver);
#endif
            
            OptionUpdatedAction = null;
        }

        private void ClearOutputValues()
        {
#if UNRESOLVED_API // the plot groups (GetPlot, ReturnOutputValueSeries, FindPlot) stand nowhere: each field's output series is reset
            // clear all value lists in each group
            var optionOutputSeries = InputPlotGroupMap
                .Where(o => o.Value != null)
                .Select(s => new { Plot = s.Value.GetPlot(0), Series = s.Value.ReturnOutputValueSeries().First() });

            // clearing output series
            foreach (var os in optionOutputSeries)
                os.Series.Clear();

            // clear plots
            foreach (var k in InputPlotGroupMap.Select(x => x.Value).Where(x => x != null))
                k.FindPlot().Detach();
#else
            // clear all values of each plotted field and the updates they came from
            foreach (DataSeries series in InputPlotGroupMap.Values.Where(x => x != null))
                for (int barsAgo = 0; barsAgo < series.Count; barsAgo++)
                    series.Reset(barsAgo);
#endif
            _optionUpdates.Clear();
        }

        protected virtual void OnOptionUpdate(OptionUpdate e)
        {
            // A null update means the data went away, so all plotted output is cleared.
            if (e == null)
            {
                ClearOutputValues();
            }
        }

        protected static List<IInstrument> GetOptions(IInstrument instrument)
        {
            // Both legs of each pair are collected and only contracts expiring after the current
            // local time are kept.
#if UNRESOLVED_API // GetOptions(instrument, includeCalendar) with call/put pairs stands nowhere: the instrument manager lists the options
            return ToInstrumentList(from pair in GetOptions(instrument, includeCalendar: false)
                                    from o in new IInstrument[] { pair.Call, pair.Put }
                                    where o.Expiration > DateTime.Now
                                    select o);
#else
            return ToInstrumentList(from o in CoreInstanse.Current.InstrumentManager.GetOptions(instrument.Id)
                                    where o.HasOptionInfo && o.OptionInfo.Expiry > DateTime.Now
                                    select o);
#endif
        }

        /// <summary>
        /// Puts the latest value of an option field into its output.
        /// </summary>
        protected void PlotValue(OptionUpdateType field)
        {
            DataSeries series;
            OptionUpdate update = GetActualOptionUpdate(field);
            if (update != null && InputPlotGroupMap.TryGetValue(field, out series) && series != null)
                series.Set(GetRawValue(update, field));
        }

        /// <summary>
        /// Puts a value worked out for an option field into its output.
        /// </summary>
        protected void PlotValue(OptionUpdateType field, double value)
        {
            DataSeries series;
            if (InputPlotGroupMap.TryGetValue(field, out series) && series != null)
                series.Set(value);
        }

        /// <summary>
        /// Takes the subscribed option's updates from the realtime manager.
        /// </summary>
        private OptionUpdatesSubscribeDelegate OptionUpdatesReceiver
        {
            get { return _optionUpdatesReceiver ?? (_optionUpdatesReceiver = ReceiveOptionUpdate); }
        }

        /// <summary>
        /// The handler the received updates go on to; null while no option is subscribed.
        /// </summary>
        private Action<OptionUpdate> OptionUpdatedAction { get; set; }

        private void ReceiveOptionUpdate(OptionUpdate update)
        {
            if (update != null)
                _optionUpdates.Add(update);
            OptionUpdatedAction?.Invoke(update);
        }

        /// <summary>
        /// Shows the given warning on the chart while no option is found.
        /// </summary>
        private void LoadNoDataAlert(string message)
        {
            if (!IsOptionExists)
                AddChartTextFixed(NoDataAlertTag, message, TextPosition.Center, Color.Red, new Font(FontFamily.GenericSansSerif, 10), Color.Empty, Color.Empty);
        }

        private void RemoveNoDataAlert()
        {
            RemoveChartDrawing(NoDataAlertTag);
        }

        private static List<IInstrument> ToInstrumentList(IEnumerable<IInstrument> instruments)
        {
            List<IInstrument> list = new List<IInstrument>();
            foreach (IInstrument item in instruments) list.Add(item);
            return list;
        }

        /// <summary>
        /// Colour and label for one option field; the short name falls back to the full name and is
        /// what ToString shows.
        /// </summary>
        protected class OptionOutColor
        {
            readonly string _shortName;
            readonly Color _color;
            public Color Color => this._color;
            readonly string _name;
            public string Name => this._name;
            public bool IsActive
            {
                get;
                set;
            }

            public string DisplayName => this._name + " Color";

            public OptionOutColor(Color color, string name, string shortName = null)
            {
                this._name = name;
                this._color = color;
                this._shortName = shortName ?? name;
                this.IsActive = true;
            }

            public override string ToString()
            {
                return this._shortName;
            }
        }

        private bool IsLicenseValid(ILicenseValidator validator)
        {
            return validator.IsOptionsTrading;
        }
    }
}
