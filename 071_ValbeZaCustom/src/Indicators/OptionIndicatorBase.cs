using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;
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
        protected IInstrument ChartInstrument => Instrument as Option == null ?
                                            Instrument : (Instrument as Option)?.UnderlyingInstrument;

        protected abstract IInstrument OptionInstrumentSelector();
        
        public override bool IsReleased()
        {
            return true;
        }

        protected void InitOptions()
        {
            // Indicators that are not single-instrument skip subscription, parameters and the
            // warning setup entirely.
            if (!this.SingleInstrument) return;

            IInstrument optionInstrument = OptionInstrumentSelector();
            SubscribeOption(optionInstrument);


            IncludeParameters();

            // The alert is loaded whenever warnings are on, whether or not an option was found.
            if (ShowWarningIfNoOptions)
                LoadNoDataAlert("There is no options. No Data");
            else
                RemoveNoDataAlert();
        }

        protected virtual void InitParameters()
        {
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
            // get top input instrument to work with multiline abd report type Data
            var inputInstrument = InputPlotGroupMap.First().Key;
            // Updates stamped after the chart's current bar are ignored; with a type given, the
            // latest update of that type wins, otherwise the latest of any type.
            var optionUpdate = inputInstrument.UpdateCache
                .OfType<OptionUpdate>()
                .Where(x => x.Timestamp <= inputInstrument.ActualDayData.Time) // не может быть больше чем актуальная бара на чарте
                .LastOrDefault(x => updateType == null || x.UpdateType == updateType);
            return optionUpdate;
        }

        protected bool IsTimeWithinRange(DateTime time)
        {
            // The first map key is taken as the reference instrument when several lines are
            // plotted.
            var inputInstrument = InputPlotGroupMap.First().Key;
            var actualDayTime = inputInstrument.ActualDayData.Time;
            // True for times from the start of the current interval through the start of the next
            // one, both ends included.
            return time >= inputInstrument.GetIntervalStart(actualDayTime) &&
                   time <= inputInstrument.GetIntervalStart(inputInstrument.GetNextIntervalStart(actualDayTime));
        }

        protected static double GetRawValue(OptionUpdate update, OptionUpdateType field)
        {
            switch (field)
            {
                case OptionUpdateType.Ask:
                    return update.Ask;
                case OptionUpdateType.Bid:
                    return update.Bid;
                case OptionUpdateType.Last:
                    return update.Last;
                case OptionUpdateType.LastSize:
                    return update.LastSize;
                case OptionUpdateType.OpenInterest:
                    return update.OpenInterest;
                case OptionUpdateType.BidSize:
                    return update.BidSize;
                case OptionUpdateType.AskSize:
                    return update.AskSize;
                case OptionUpdateType.ImpVol:
                    return update.ImpVol;
                case OptionUpdateType.Delta:
                    return update.Delta;
                case OptionUpdateType.Gamma:
                    return update.Gamma;
                case OptionUpdateType.Vega:
                    return update.Vega;
                case OptionUpdateType.Theta:
                    return update.Theta;
                case OptionUpdateType.ProjPrice:
                    return update.ProjPrice;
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
        }

        protected void UnsubscribeOption(IInstrument optionInstrument)
        {
            // The feed is released only when the instrument has a market data connector; the
            // handler is detached in every case.
            if (optionInstrument?.MarketDataConnector != null)
                new DataSubscriber().Unsubscribe(true, optionInstrument);
            
            OptionUpdatedAction = null;
        }

        private void ClearOutputValues()
        {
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
            return ToInstrumentList(from pair in GetOptions(instrument, includeCalendar: false)
                                    from o in new IInstrument[] { pair.Call, pair.Put }
                                    where o.Expiration > DateTime.Now
                                    select o);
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
            return true;
        }
    }
}
