/*
 * Hosts one tab per instrument in a Nevron tab control, where each tab owns a chart list that is
 * built from a stored factory, often only when the tab is first shown. Groups are built either
 * from instruments plus initial history requests, which every tab copies onto its own instrument,
 * or from a saved workspace state. Most chart-facing calls first find the tab that holds the given
 * chart and fall back to the selected tab. Template, action bar, history request and strategy
 * synchronisation go to the other charts of that tab's instrument. Saving first forces every tab
 * to load, so each tab can write its charts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.ChartGroups.TCG
{
    /// <summary>
    /// The tab chart group: one tab for each instrument, each tab a list of charts of that
    /// instrument (one chart for each history request the group is created with). The single chart
    /// group is a tab chart group of one instrument.
    /// </summary>
    public partial class TabChartGroup : CaptionUpdaterBaseImpl, ITabChartGroup, IWorkspaceItem, ITemplatable
    {
        private readonly ICore Core;
        private readonly bool isSingleInstrument;
        /// <summary>
        /// The per-tab request set that AddTab uses whenever it is given no requests. InitItems
        /// fills it and AddInstrumentTab reuses it later. A group restored from state leaves it
        /// empty, so tabs added afterwards get the 300-bar day chart.
        /// </summary>
        private List<DatafeedHistoryRequest> initRequests = new List<DatafeedHistoryRequest>();

        /// <summary>
        /// Raised by AddInstrumentTab even when the instrument already had a tab and that tab was
        /// only selected.
        /// </summary>
        public event EventHandler<IInstrument> ChartAdded;

        /// <summary>
        /// Disposed pages are filtered out, so a closed tab drops out of every query even if it is
        /// still referenced.
        /// </summary>
        private IEnumerable<TabChartGroupTab> Tabs => tabControl1.TabPages.OfType<TabChartGroupTab>().Where(t => t.IsDisposed == false);

        /// <summary>
        /// Falls back to the first tab when nothing is selected or the selected page is not a
        /// TabChartGroupTab.
        /// </summary>
        private TabChartGroupTab SelectedTab => tabControl1.SelectedTab as TabChartGroupTab ?? Tabs.FirstOrDefault();

        /// <summary>
        /// The instrument of the selected tab.
        /// </summary>
        public IInstrument Instrument => SelectedTab?.Instrument;

        public bool IsSingleChartGroup => isSingleInstrument;

        /// <summary>
        /// InitializeComponent must run before the menu items and tabControl1 are touched below.
        /// </summary>
        private TabChartGroup(ICore core, bool isGalleryMode, bool isSingleInstrument)
        {
            Core = core;
            this.isSingleInstrument = isSingleInstrument;
            InitializeComponent();
            IsGalleryMode = isGalleryMode;
            // With no preference manager, auto-sync starts unchecked.
            AutoSynchronizeMenuItem.Checked = core.PreferenceManager?.TabChartGroupAutoSync ?? false;
            addTabWithInstrumentToolStripMenuItem.Visible = !isSingleInstrument;
            addTabWithInstrumentToolStripMenuItem.Click += (s, e) =>
            {
                var instrument = Core.InstrumentManager?.SelectInstrument();
                if (instrument != null)
                    AddInstrumentTab(instrument);
            };
            // Selecting a lazily loaded tab builds its chart list. Later selections return early
            // inside InitListOfCharts.
            tabControl1.SelectedIndexChanged += (s, e) => SelectedTab?.InitListOfCharts();
        }

        /// <summary>
        /// A tab for each instrument with a chart for each request (a day chart of 300 bars without
        /// requests).
        /// </summary>
        public TabChartGroup(ICore core, bool isGalleryMode, bool isSingleInstrument, IEnumerable<Instrument> instrumentsList,
            IEnumerable<DatafeedHistoryRequest> initHistoryRequests)
            : this(core, isGalleryMode, isSingleInstrument)
        {
            InitItems(instrumentsList, initHistoryRequests);
        }

        /// <summary>
        /// The group as the workspace saved it: its tabs with their charts in their time frames; the
        /// tabs that were not shown load their charts when they are first selected.
        /// </summary>
        public TabChartGroup(ICore core, TabChartGroupWorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
            : this(core, state.IsGalleryMode, state.IsSingleInstrument)
        {
            var charts = state.Charts ?? new List<ListOfChartsWorkspaceItemState>();
            for (int i = 0; i < charts.Count; i++)
            {
                // Symbols the instrument manager cannot resolve are dropped. Without an instrument
                // manager every request is dropped and the tab is skipped.
                var requests = (charts[i].Charts ?? new List<ListOfChartsWorkspaceItemState.ChartState>())
                    .Select(c => new DatafeedHistoryRequest(core.InstrumentManager?.GetInstrument(c.Symbol), new TimeFrame(c.Periodicity, c.PeriodicityValue), c.BarsCount))
                    .Where(r => r.Instrument != null)
                    .ToList();
                // The tab's instrument is that of the first resolved request. A result that is not
                // an Instrument counts as null and skips the tab.
                var instrument = requests.Select(r => r.Instrument as Instrument).FirstOrDefault();
                if (instrument == null)
                    continue;
                // Only the tab at the saved selected index loads now. The others load when first
                // selected, with the saved layout applied then.
                var tab = AddTab(instrument, requests, i != state.SelectedTabIndex, charts[i]);
                // Color.Empty marks a tab with no saved colour, which keeps its default.
                if (state.TabStates != null && i < state.TabStates.Count && state.TabStates[i].TabBackgroundColor != Color.Empty)
                    tab.TabBackgroundColor = state.TabStates[i].TabBackgroundColor;
            }
            // An out-of-range saved index, such as -1, leaves the tab control's own selection.
            if (state.SelectedTabIndex >= 0 && state.SelectedTabIndex < tabControl1.TabCount)
                tabControl1.SelectedIndex = state.SelectedTabIndex;
        }

        private void InitItems(IEnumerable<Instrument> instrumentsList, IEnumerable<DatafeedHistoryRequest> initHistoryRequests)
        {
            // This must be set before the loop, because AddTab reads initRequests when it gets
            // null requests.
            initRequests = initHistoryRequests?.ToList() ?? new List<DatafeedHistoryRequest>();
            foreach (var instrument in instrumentsList ?? Enumerable.Empty<Instrument>())
                AddTab(instrument, null, tabControl1.TabCount > 0);
            Text = Instrument?.ToString();
        }

        /// <summary>
        /// Requests of another instrument are taken over in their time frame and bar count.
        /// </summary>
        private TabChartGroupTab AddTab(Instrument instrument, IEnumerable<DatafeedHistoryRequest> requests, bool isLazyLoading, ListOfChartsWorkspaceItemState layout = null)
        {
            // Every request is moved to this tab's instrument but keeps its time frame and bar
            // count. For example, Hour1/500 bars for X becomes Hour1/500 bars for the new
            // instrument.
            var tabRequests = (requests ?? initRequests).Select(r => new DatafeedHistoryRequest(instrument, r.TimeFrame, r.BarsCount)).ToList();
            if (tabRequests.Count == 0)
                tabRequests.Add(new DatafeedHistoryRequest(instrument, TimeFrame.Day1, 300));
            // The factory captures tabRequests and layout. It runs only when the tab loads, so a
            // lazy tab creates no charts until then.
            var tab = new TabChartGroupTab(this, isLazyLoading, new ListOfChartsBaseCreator(instrument, () =>
            {
                var listOfCharts = new ListOfCharts(Core, this);
                listOfCharts.HandleTemplateClicks(this);
                foreach (var request in tabRequests)
                    listOfCharts.AddChart(new ChartItem(request));
                listOfCharts.RestoreLayout(layout);
                return listOfCharts;
            }));
            tabControl1.TabPages.Add(tab);
            return tab;
        }

        private bool IsCurrentTabAlreadyOpened(IInstrument instrument)
        {
            // The static Equals tolerates a tab whose instrument is null.
            return instrument != null && Tabs.Any(t => Equals(t.Instrument, instrument));
        }

        private TabChartGroupTab TabOf(IChart chart)
        {
            // An unloaded tab has no charts, so a chart is never matched to it.
            return chart == null ? null : Tabs.FirstOrDefault(t => t.Charts.Contains(chart));
        }

        private ListOfChartsBase ListOfChartsOf(IChart chart)
        {
            // A null or unmatched chart resolves to the selected tab's list, which may itself
            // still be null.
            return (TabOf(chart) ?? SelectedTab)?.ListOfCharts;
        }

        #region IChartGroup

        public bool HasTabForSyncTemplate => true;

        /// <summary>
        /// Only loaded tabs contribute charts, and the result is a snapshot list.
        /// </summary>
        public IEnumerable<IChart> Charts => Tabs.SelectMany(t => t.Charts).ToList();

        public string TemplateCategory => CommonTemplateCategories.TabChartGroup;

        public string SelectedTemplateName => null;

        public ChartMode ChartsMode
        {
            // Returns the default ChartMode when there is no tab or the selected tab has not
            // loaded.
            get { return SelectedTab?.ListOfCharts?.ChartsMode ?? default(ChartMode); }
            set
            {
                // Only lists that are already loaded receive the mode. Tabs that load later keep
                // the mode their factory gives them.
                foreach (var tab in Tabs.Where(t => t.ListOfCharts != null))
                    tab.ListOfCharts.ChartsMode = value;
            }
        }

        public bool IsGalleryMode { get; private set; }

        public ToolStripMenuItem CreateChartGroupMenuItem(IChart chart) => ListOfChartsOf(chart)?.CreateChartGroupMenuItem(chart);

        public ToolStripMenuItem CreateChartTemplateSyncMenuItem(IChart chart) => ListOfChartsOf(chart)?.GetChartTemplateSyncMenuItem(chart);

        public void RemoveChartTemplateSyncMenuItem(IChart chart) => ListOfChartsOf(chart)?.ReleaseChartTemplateSyncMenuItem(chart);

        /// <summary>
        /// Release goes to the selected tab's list, not to the tab that created the item.
        /// </summary>
        public void ReleaseChartGroupMenuItem(ToolStripMenuItem menuItem) => SelectedTab?.ListOfCharts?.ReleaseChartGroupMenuItem(menuItem);

        public object CreateChartGroupToolbarItem(IChart chart, object command = null) => ListOfChartsOf(chart)?.CreateChartGroupToolItem(chart, command ?? new NCommand());

        public void ReleaseChartGroupMenuItem(object command) => SelectedTab?.ListOfCharts?.ReleaseChartGroupToolItem(command as NCommand);

        /// <summary>
        /// The template goes to the other charts of the selected tab's instrument.
        /// </summary>
        public void ApplyChartsTemplate(TemplateItem template, IChart initiator)
        {
            if (template == null)
                throw new ArgumentNullException("template");
            foreach (var chart in ChartsOfInstrument(initiator))
                chart.ApplyTemplate(template);
        }

        public void ApplyChartsTemplatePart(TemplateItem template, ChartTemplatePart templatePart, IChart initiator)
        {
            if (template == null)
                throw new ArgumentNullException("template");
            foreach (var chart in ChartsOfInstrument(initiator))
                chart.ApplyTemplatePart(template, templatePart);
        }

        /// <summary>
        /// The charts of the tabs showing the instrument of the initiator's tab (or of the selected
        /// tab), the initiator left out.
        /// </summary>
        private IEnumerable<IChart> ChartsOfInstrument(IChart initiator)
        {
            // Example: tabs A and B show EURUSD and C shows GBPUSD. An initiator in A yields every
            // chart in A and B except the initiator. ToList fixes the set before callers change
            // any chart.
            var instrument = (TabOf(initiator) ?? SelectedTab)?.Instrument;
            return Tabs.Where(t => Equals(t.Instrument, instrument)).SelectMany(t => t.Charts).Where(c => c != initiator).ToList();
        }

        public void Print()
        {
            // The bitmap and printer are disposed whether or not printing is confirmed.
            using (var image = (Bitmap)Draw2Image(false, false))
            using (var printer = new SingleImagePrinter())
                if (printer.ShowPrintDialog() == DialogResult.OK)
                    printer.Print(image);
        }

        /// <summary>
        /// The watermark is shown for the picture only when asked for, and restored afterwards.
        /// </summary>
        public Image Draw2Image(bool chartOnly, bool drawWatermark)
        {
            var list = SelectedTab?.ListOfCharts;
            // With chartOnly but no loaded list, the code falls through to capturing the whole
            // group.
            if (chartOnly && list != null)
                return list.DrawToBitmap();
            var visible = WatermarkText.Visible;
            // An empty watermark text is never shown, even when asked for.
            WatermarkText.Visible = drawWatermark && WatermarkText.Text.Length > 0;
            // Math.Max keeps the size at least 1x1, since Bitmap rejects a zero width or height.
            var bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
            WatermarkText.Visible = visible;
            return bitmap;
        }

        public bool CanActivate(IControl control) => control is IChart chart && TabOf(chart) != null;

        public void Activate(IControl control)
        {
            // The chart's tab is selected before focusing, so focus goes to a control on the
            // visible page.
            var tab = TabOf(control as IChart);
            if (tab != null)
                tabControl1.SelectedTab = tab;
            ControlHost?.Activate();
            control?.Focus();
        }

        /// <summary>
        /// The hot keys act on the chart's tab (see ListOfChartsBase.ProcessHotKey).
        /// </summary>
        public bool ProcessHotKey(Keys keyData, IChart chart) => ListOfChartsOf(chart)?.ProcessHotKey(keyData, chart) ?? false;

        #endregion

        #region ITabChartGroup

        public bool AutoSynchronize => AutoSynchronizeMenuItem.Checked;

        public IEnumerable<IInstrument> Instruments => Tabs.Where(t => t.Instrument != null).Select(t => t.Instrument).ToList();

        /// <summary>
        /// The initiator's tab (or the selected one) moves to the instrument, unless another tab
        /// already shows it.
        /// </summary>
        public void SetInstrument(Instrument instrument, IChart initiator)
        {
            // If another tab already shows the instrument, nothing changes and that tab is not
            // selected.
            if (instrument == null || IsCurrentTabAlreadyOpened(instrument))
                return;
            var tab = TabOf(initiator) ?? SelectedTab;
            if (tab == null)
                return;
            tab.SetInstrument(instrument, initiator);
            // The caption follows the selected tab, which may differ from the tab just changed.
            Text = Instrument?.ToString();
        }

        public void ChangeTimeFrame(TimeFrame newTimeFrame, IChart initiator)
        {
            if (newTimeFrame == null)
                throw new ArgumentNullException("newTimeFrame");
            if (initiator == null)
                throw new ArgumentNullException("initiator");
            var tab = TabOf(initiator) ?? SelectedTab;
            // Keeps the tab's instrument and changes only the time frame, which the tab also
            // remembers for its TimeFrame property.
            tab?.SetInstrument(tab.Instrument, newTimeFrame, initiator);
        }

        public void AddNewChart(DatafeedHistoryRequest request, IChart senderChart = null)
        {
            if (request == null)
                return;
            var tab = TabOf(senderChart) ?? SelectedTab;
            if (tab == null)
            {
                // With no tab at all, a tab is opened from the group's initRequests, so the
                // request's own time frame and bar count are not used. A non-Instrument request
                // instrument becomes null and is ignored.
                AddInstrumentTab(request.Instrument as Instrument);
                return;
            }
            // A lazy tab must load first, or ListOfCharts would be null.
            tab.InitListOfCharts();
            tab.ListOfCharts.AddChart(new ChartItem(request), senderChart);
        }

        public void MaximizeChart(IChart initiator, bool bMaximize)
        {
            initiator?.SetMaximizeStatus(bMaximize);
        }

        public IEnumerable<IChart> GetChartsByInstrument(Instrument instrument)
        {
            // Charts whose own instrument differs from their tab's instrument are left out.
            return Tabs.Where(t => Equals(t.Instrument, instrument)).SelectMany(t => t.Charts).Where(c => Equals(c.Instrument, instrument)).ToList();
        }

        public void SynchronizeActionBar(object actionBarSettings, IChart initiator)
        {
            if (actionBarSettings == null)
                return;
            foreach (var chart in ChartsOfInstrument(initiator))
                chart.SynchronizeActionBar(actionBarSettings);
        }

        public void SynchronizeHistoryRequest(DatafeedHistoryRequest request, IChart initiator)
        {
            if (request == null)
                throw new ArgumentNullException("request");
            foreach (var chart in ChartsOfInstrument(initiator))
                chart.SynchronizeHistoryRequest(request);
        }

        public void SetStrategy(IStrategy strategy, IChart initiator, Func<IStrategy> strategyCreator = null)
        {
            foreach (var chart in ChartsOfInstrument(initiator))
                chart.StartStrategy(strategyCreator != null ? strategyCreator() : strategy);
        }

        /// <summary>
        /// The charts here take no such options (IChart has no member for them): nothing to pass on.
        /// </summary>
        public void SetAtPlusPlusOptions(AtPlusPlusOptions options, IChart initiator)
        {
        }

        /// <summary>
        /// An instrument already shown in a tab selects that tab; else a new tab with the group's
        /// requests shows it.
        /// </summary>
        public void AddInstrumentTab(Instrument instrument)
        {
            if (instrument == null)
                return;
            // A newly added tab loads its charts at once rather than lazily.
            var tab = Tabs.FirstOrDefault(t => Equals(t.Instrument, instrument)) ?? AddTab(instrument, null, false);
            tabControl1.SelectedTab = tab;
            ChartAdded?.Invoke(this, instrument);
        }

        /// <summary>
        /// The tab of the instrument closes with its charts; the group's last tab stays.
        /// </summary>
        public void RemoveInstrumentTab(Instrument instrument)
        {
            // The last remaining tab can never be removed. With one tab this returns without doing
            // anything.
            if (instrument == null || Tabs.Count() < 2)
                return;
            // Only the first tab showing the instrument is closed.
            Tabs.FirstOrDefault(t => Equals(t.Instrument, instrument))?.Close();
        }

        #endregion

        #region IWorkspaceItem

        public IEnumerable<IWorkspaceItem> SubItems => Enumerable.Empty<IWorkspaceItem>();

        /// <summary>
        /// A tab whose charts were not loaded yet loads them, so that each tab saves its charts.
        /// </summary>
        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            // A snapshot of the tabs is taken, and every unloaded tab is built here, so saving
            // creates the charts of tabs never shown.
            var tabs = Tabs.ToList();
            foreach (var tab in tabs)
                tab.InitListOfCharts();
            // Charts and TabStates are parallel to the tab order, and the restoring constructor
            // reads both by the same index.
            var state = new TabChartGroupWorkspaceItemState
            {
                IsSingleInstrument = isSingleInstrument,
                SelectedTabIndex = tabControl1.SelectedIndex,
                Charts = tabs.Select(t => t.ListOfCharts.Save(states)).ToList(),
                TabStates = tabs.Select(t => t.Save(states)).ToList()
            };
            // Registers this group's state in the shared map that the chart lists also receive.
            states[this] = state;
            return state;
        }

        #endregion

        /// <summary>
        /// The template is the selected tab's charts; applied, they show in the selected tab's instrument.
        /// </summary>
        public void ApplyTemplate(TemplateItem template)
        {
            SelectedTab?.InitListOfCharts();
            // A template that is not a TabChartGroupTemplateItem passes a null list template.
            SelectedTab?.ListOfCharts?.ApplyTemplate((template as TabChartGroupTemplateItem)?.ListOfChartTemplate, SelectedTab.Instrument as Instrument, null);
        }

        public TemplateItem GetTemplate()
        {
            SelectedTab?.InitListOfCharts();
            return new TabChartGroupTemplateItem { ListOfChartTemplate = SelectedTab?.ListOfCharts?.GetTemplate() };
        }

        public override void OnClosed()
        {
            // Unloaded tabs have no charts to close.
            foreach (var tab in Tabs.Where(t => t.ListOfCharts != null))
                tab.ListOfCharts.OnClosed();
            base.OnClosed();
        }
    }
}
