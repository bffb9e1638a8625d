using ValbeZa.API;
using ValbeZa.ChartManager.ActionBar;
using ValbeZa.ChartManager.DrawingTemplate;
using ValbeZa.ChartManager.DrawingWorkspace;
using ValbeZa.ChartManager.Settings;
using ValbeZa.Controls.Splitter;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Datafeeds;
using ValbeZa.Plugins.Features;
using ValbeZa.Plugins.Utils;
using ChartIndicatorHosts;
using Hosting;
using DRASALIA;
using DRASALIA.Tags;
using OptionChainPanels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ValbeZa.ChartManager
{
    public sealed partial class CtlChart : AlroniaBaseUserControl, IChart, IPluginResource, IWorkspaceItem, IControl, IDisposable, ITemplatable, IInstrumentHolder, IMarketChartInstrumentPropertiesProvider
    {
        /// <summary>
        /// Lets the quick trader and the community's signals go with the chart, then disposes the window as every control does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _quickTrader?.Dispose();
                _zendaRiaConnector?.Dispose();
                DisconnectDataFeed();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponents2()
        {
        }

        // The members under UNRESOLVED_API below belong to another generation of the chart window: they take
        // ChartDataEvent, SplitterControl, CtlOptionChainSettings, NamedInstrumentsLists<,> and ChartCallbacks'
        // ChartSeries, PanelTagPair<,>, IChartImpositionObject, ChartTraderBar, which stand nowhere or out of the
        // build; nothing calls them.
        [MethodImpl(MethodImplOptions.NoInlining)]
        static CtlChart()
        {
            // Alpha 140 of 255 makes the coral fill about 55% opaque, so price bars and lines
            // under it stay visible.
            CoralBrush = new SolidBrush(Color.FromArgb(140, Color.LightCoral));
            // Uses the same alpha of 140 as the coral brush, so outlines and fills blend at equal
            // strength.
            TranslucentBlackPen = new Pen(Color.FromArgb(140, Color.Black));
            // A single calendar shared by every chart, so week and day calculations agree across
            // all charts.
            Calendar = new GregorianCalendar();
        }

        /// <summary>
        /// Returns false for every watermark, so any caller that checks this never treats a
        /// watermark as visible.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsWatersignVisible(ChartWatersign watersign)
        {
            return default(bool);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleInstrumentListEscort(IInstrumentListEscort escort)
        {
        }

        /// <summary>
        /// Always returns true, so no price alert is filtered out before it is displayed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CanDisplayPriceAlert(IPriceAlert alert)
        {
            return true;
        }

        /// <summary>
        /// Always returns true; removal of any price alert is permitted without checking ownership
        /// or state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CanRemovePriceAlert(IPriceAlert alert)
        {
            return true;
        }

        /// <summary>
        /// Accepts every string, including an empty one; callers cannot rely on this to reject
        /// duplicate or blank layout names.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsValidLayoutName(string name)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsIndicatorShown(ChartIndicatorHost indicator)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CanAttachChart(IChart chart)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CanHostChart(CtlChart chart)
        {
            return true;
        }

        /// <summary>
        /// Returns true even for a different chart instance, so a caller using it to avoid
        /// self-attachment gets no protection from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsSameChart(CtlChart chart)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyTitleStyle(Font font, Color color)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyLabelStyle(Font font, Color color)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyValueStyle(Font font, Color color)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyAxisStyle(Font font, Color color)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetBackgroundColor(Color color)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetForegroundColor(Color color)
        {
        }

#if UNRESOLVED_API // a repeat of CtlChart.cs's SetGridColor, which builds
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetGridColor(Color color)
        {
        }
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetBorderColor(Color color)
        {
        }

        /// <summary>
        /// Returns false for every watermark, so a draw path gated on this never draws one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CanDrawWatersign(ChartWatersign watersign)
        {
            return default(bool);
        }

        /// <summary>
        /// Also always false; it and the two checks above agree, so no watermark path passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ShouldShowWatersign(ChartWatersign watersign)
        {
            return default(bool);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsLinkedChart(IChart chart)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSettingsChanged2(object sender, EventArgs e)
        {
        }

#if UNRESOLVED_API
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleDataEvent(ChartDataEvent dataEvent)
        {
        }
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyTraderBarSettings(CtlTraderBarSettings settings)
        {
        }

#if UNRESOLVED_API
        /// <summary>
        /// Static and returns null, so callers must handle a null splitter before adding it to a
        /// control tree.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SplitterControl CreateSplitterControl()
        {
            return default(SplitterControl);
        }
#endif

#if UNRESOLVED_API
        /// <summary>
        /// Returns null for any state; the option chain layout must tolerate a missing panel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IOptionChainPanel GetSplitterLayout(OptionsSplitterState state)
        {
            return default(IOptionChainPanel);
        }
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshLayout()
        {
        }

#if UNRESOLVED_API
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyOptionChainSettings(CtlOptionChainSettings settings)
        {
        }
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplySecondarySeries(SecondarySerieTemplates templates)
        {
        }

        /// <summary>
        /// Returns 0 for every pair, so a sort built on this treats all values as equal and keeps
        /// no defined order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CompareValues(double first, double second)
        {
            return default(int);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool HasChartData()
        {
            return true;
        }

        /// <summary>
        /// Returns 0 whatever the value, rounding direction and step, including a zero step, so no
        /// division by the step occurs here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int ComputePriceStep(double value, bool roundUp, double step)
        {
            return default(int);
        }

        /// <summary>
        /// Always true, so every price alert is reported as triggered to callers that check it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsPriceAlertTriggered(IPriceAlert alert)
        {
            return true;
        }

        /// <summary>
        /// Always true, for time alerts as for price alerts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsTimeAlertTriggered(ITimeAlert alert)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CanSelectItem(StrategyContext context)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CanEditItem(StrategyContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns null rather than an empty sequence; enumerating the result without a null check
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IEnumerable<ActionIndicatorsItem> CreateIndicatorActions(ChartIndicatorHost indicator)
        {
            return default(IEnumerable<ActionIndicatorsItem>);
        }

        /// <summary>
        /// Returns null for every description; callers adding the result to an action bar must skip
        /// nulls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ActionDrawingItem CreateDrawingAction(ActionBarChartDrawingDesc description)
        {
            return default(ActionDrawingItem);
        }

        /// <summary>
        /// Also returns null, for any style string including an empty one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ActionPriceStyleItem CreatePriceStyleAction(string style)
        {
            return default(ActionPriceStyleItem);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFeatureAvailabilityChanged(FeatureAvailabilityEventArgs e)
        {
        }

#if UNRESOLVED_API
        /// <summary>
        /// NamedInstrumentsLists may be a value type or a class; if it is a class, the default here
        /// is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private NamedInstrumentsLists<string, IInstrumentsList> GetInstrumentsListPair(string name)
        {
            return default(NamedInstrumentsLists<string, IInstrumentsList>);
        }
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTimerTick(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLayoutChanged(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBarIndexChanged(int index)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPanelIndexChanged(int index)
        {
        }

        event DragEventHandler IChart.DragEnter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                DragEnter += value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                DragEnter -= value;
            }
        }

        event DragEventHandler IChart.DragDrop
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                DragDrop += value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                DragDrop -= value;
            }
        }

        event EventHandler IInstrumentHolder.Closed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                Closed += value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                Closed -= value;
            }
        }

        /// <summary>
        /// Exposes the chart to quick-trade callers through IChartQuickTrader.
        /// </summary>
        private class QuickTraderAdapter : IChartQuickTrader
        {
            private readonly CtlChart owner;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public QuickTraderAdapter(CtlChart chart)
            {
                owner = chart;
            }

            /// <summary>
            /// The quick trader's selected strategy (null while the chart has no quick trader).
            /// </summary>
            public string Strategy
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return owner._quickTrader?.SelectedStrategy;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    if (owner._quickTrader != null)
                        owner._quickTrader.SelectedStrategy = value;
                }
            }

            /// <summary>
            /// The quick trader's quantity (0 while the chart has no quick trader).
            /// </summary>
            public int Quantity
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return owner._quickTrader?.Quantity ?? 0;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    if (owner._quickTrader != null)
                        owner._quickTrader.Quantity = value;
                }
            }

            /// <summary>
            /// Whether the quick trader stands on the chart.
            /// </summary>
            public bool Active
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return owner._showQuickTrader;
                }
            }
        }

#if UNRESOLVED_API
        [Serializable]
        private sealed partial class ChartCallbacks
        {
            /// <summary>
            /// Created once in the static constructor and shared by every chart; it holds no
            /// per-chart state.
            /// </summary>
            public static readonly ChartCallbacks Instance;

            /// <summary>
            /// The static delegate fields below are null until something assigns them, and invoking
            /// one while null throws NullReferenceException. They are shared by every chart.
            /// </summary>
            public static Func<ChartIndicatorHost, bool> IsIndicatorFilter;

            public static Predicate<IChartPanelObject> IsPanelObjectMatch2;

            public static Func<IRunningStrategy, bool> IsStrategyRunning;

            public static Func<KeyValuePair<DateTime, SortedSet<double>>, DateTime> GetSeriesDate;

            public static Func<KeyValuePair<DateTime, SortedSet<double>>, DateTime> GetSeriesStartDate;

            public static Func<KeyValuePair<DateTime, SortedSet<double>>, SortedSet<double>> GetSeriesValues;

            public static Func<KeyValuePair<int, DrawObjectBase>, bool> IsIndexedEntryMatch;

            public static Func<IChartImpositionObject, bool> IsImpositionMatch;

            public static Func<string[], bool> IsNonEmptyRow;

            public static Func<string[], IEnumerable<string>> SplitRowValues;

            public static Predicate<IChartPanelObject> IsPanelObjectVisible2;

            public static Predicate<IChartPanelObject> IsPanelObjectSelectable2;

            public static Predicate<IChartPanelObject> IsPanelObjectHidden;

            public static Func<IInstrument, double> GetInstrumentPrice;

            public static Predicate<IRunningStrategy> HasRunningStrategy;

            public static Predicate<IChartPanelObject> IsPanelObjectLocked;

            public static Action<XmlPen> ApplyPenTemplate;

            public static Action<FibonacciNumberWorkspaceItem> ApplyFibonacciWorkspaceItem;

            public static Func<IOrder, bool> IsOrderOpen;

            public static Func<IChartPanelObject, bool> IsPanelObjectDrawn;

            public static Func<string, string> FormatTitle;

            public static Func<IChartPanelObject, bool> IsPanelObjectSelected;

            public static Func<ChartIndicatorHost, bool> IsIndicatorEnabled;

            public static Func<ITradingTradeEx, IEnumerable<ITradingOrder>> GetTradeOrders;

            public static Func<ITradingOrder, Instrument> GetOrderInstrument;

            public static Func<ITradingTradeEx, IEnumerable<ITradingTradeState>> GetTradeStates2;

            public static Func<ITradingTradeState, Instrument> GetTradeStateInstrument2;

            public static Func<ITradingTradeEx, Instrument> GetTradeInstrument;

            public static Func<Instrument, bool> IsInstrumentSelected;

            public static Func<IChartPanelObject, bool> IsPanelObjectAttached;

            public static Predicate<IChartPanelObject> IsPanelObjectRemovable;

            public static Func<ChartIndicatorHost, bool> IsIndicatorVisibleEntry;

            public static Func<ConnectionBrandDescription, bool> IsConnectionBrandAvailable;

            public static Func<ConnectionBrandDescription, bool> IsConnectionBrandEnabled;

            public static Func<TAState, string> GetTaStateName;

            public static Func<StrategyContext, long> GetEntryTicks;

            public static Func<StrategyContext, string> GetEntryLabel;

            public static Func<string, bool> IsKnownKey;

            public static Action<ActionIndicatorsItem> ApplyActionIndicator2;

            public static Func<ActionBuySellItem, bool> IsBuySellItemValid;

            public static Func<NamedInstrumentsLists<string, IInstrumentsList>, bool> IsInstListPairValid;

            public static Func<NamedInstrumentsLists<string, IInstrumentsList>, ActionInstListItem> CreateInstListItem;

            public static Func<ChartIndicatorHost, bool> IsIndicatorSelected;

            public static Func<BaseDrawingWorkspaceItem, bool> IsDrawingItemVisible2;

            public static Func<DrawingPoint, DateTime> GetPointDate;

            public static Func<DrawingPoint, double> GetPointPrice;

            public static Action<Control> ApplyControlLayout2;

            public static Predicate<IChartPanelObject> IsPanelObjectPinned;

            public static Func<ChartSeries, Pair<IInstrument, ITimeFrame>> GetInstrumentTimeFrame;

            public static Func<ChartSeries, string> GetInstrumentName;

            public static Func<ChartSeries, CandleTemplates> GetCandleTemplates2;

            public static Predicate<ChartIndicatorHost> IsIndicatorMatch;

            public static Func<ChartSeries, SecondarySerieTemplates> GetSecondarySeries;

            public static Func<IRunningStrategy, StrategyBase> GetStrategyBase;

            public static Func<StrategyBase, bool> IsStrategyBaseValid;

            public static Func<IRunningStrategy, bool> IsStrategyStopped;

            public static Func<IRunningStrategy, bool> IsStrategyPaused;

            /// <summary>
            /// Runs once per AppDomain, before the first access to Instance or any static field of
            /// this class.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            static ChartCallbacks()
            {
                Instance = new ChartCallbacks();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ChartCallbacks()
            {
            }

            /// <summary>
            /// Always true, so an indicator filter using it keeps every indicator.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsIndicatorActive(ChartIndicatorHost indicator)
            {
                return true;
            }

            /// <summary>
            /// Returns the default pair for any object, including a null one.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal PanelTagPair<IChartPanelObject, TagGlobalDrawing> CreateTaggedPanelObject(IChartPanelObject obj)
            {
                return default(PanelTagPair<IChartPanelObject, TagGlobalDrawing>);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal Taggable GetTaggable(PanelTagPair<IChartPanelObject, TagGlobalDrawing> t)
            {
                return default(Taggable);
            }

            /// <summary>
            /// Returns false for every label, so a filter using it drops all labels.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsLabelVisible(ChartLabel l)
            {
                return default(bool);
            }

            /// <summary>
            /// Also false for every label.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsLabelEnabled(ChartLabel l)
            {
                return default(bool);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsPanelObjectValid(IChartPanelObject x)
            {
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsStrategyActive(IRunningStrategy s)
            {
                return true;
            }

            /// <summary>
            /// Returns DateTime.MinValue, the default, rather than the key of the pair.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal DateTime GetSeriesFirstDate(KeyValuePair<DateTime, SortedSet<double>> x)
            {
                return default(DateTime);
            }

            /// <summary>
            /// Also returns DateTime.MinValue, so first and last dates compare equal for every
            /// entry.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal DateTime GetSeriesLastDate(KeyValuePair<DateTime, SortedSet<double>> x)
            {
                return default(DateTime);
            }

            /// <summary>
            /// Returns null, not the entry's set; enumerating the result throws.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal SortedSet<double> GetSeriesSet(KeyValuePair<DateTime, SortedSet<double>> x)
            {
                return default(SortedSet<double>);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsEntryValid(KeyValuePair<int, DrawObjectBase> x)
            {
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsImpositionValid(IChartImpositionObject x)
            {
                return true;
            }

            /// <summary>
            /// Accepts every row, including an empty array.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsRowValid(string[] s)
            {
                return true;
            }

            /// <summary>
            /// Returns the same array it receives, not a copy, so changes made through the result
            /// are also seen by the caller's array.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal IEnumerable<string> SplitRow(string[] s)
            {
                return s;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsPanelObjectReady(IChartPanelObject x)
            {
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsPanelObjectOpen(IChartPanelObject x)
            {
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void ApplyTraderBar(ChartTraderBar bar)
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsPanelObjectDirty(IChartPanelObject x)
            {
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void RefreshTraderBar(ChartTraderBar bar)
            {
            }

            /// <summary>
            /// Returns 0 for every instrument; a price of zero must not be used as a divisor.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal double GetInstrumentValue(IInstrument x)
            {
                return default(double);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsStrategyAttached(IRunningStrategy s)
            {
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool IsPanelObjectEnabled(IChartPanelObject x)
            {
                return true;
            }

            /// <summary>
            /// Returns null for every indicator, so callers must check before enumerating.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal IEnumerable<DataChart> GetDataCharts(ChartIndicatorHost chartIndicator)
            {
                return default(IEnumerable<DataChart>);
            }
        }
#endif
    }
}
