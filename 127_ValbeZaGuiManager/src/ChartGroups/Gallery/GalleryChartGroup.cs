/*
 * Hosts a list-of-charts control as a chart group that keeps its charts in step and manages one
 * group template. Both public constructors run the private one first, which builds the list and
 * subscribes to its events. The workspace-state constructor then rebuilds charts from saved
 * symbols and layout; the other builds them from history requests and an optional named template.
 * When one chart's request changes, the other charts take its time frame in the default mode or
 * its instrument in single-instrument mode. The template handlers share _selectedTemplateName, and
 * Dispose detaches the handlers that InitTemplateEvents attaches.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.GuiManager.ChartGroups.TCG;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager.ChartGroups.Gallery
{
    internal class GalleryChartGroup: CaptionUpdaterBaseImpl, IControlHost, IDisposable, IGalleryChartGroup, IChartGroup, IControl, IChartGroupSynchronizer, IWorkspaceItem, ITemplatable
    {
        public bool HasTabForSyncTemplate => true;

        /// <summary>
        /// Source of the instrument and template managers; every use reaches them through
        /// null-conditional calls, so a missing manager means the step is skipped.
        /// </summary>
        private readonly ICore Core;
        /// <summary>
        /// Created in InitCore, so it exists only after the private constructor has run, and every
        /// other member relies on that.
        /// </summary>
        private ListOfCharts _listOfCharts;
        /// <summary>
        /// Null means no named template is selected; saving then writes the category's default
        /// template instead.
        /// </summary>
        private string _selectedTemplateName;

        /// <summary>
        /// InitializeComponent sets name and size before InitCore creates the list, so the public
        /// constructors can add charts to it at once.
        /// </summary>
        private GalleryChartGroup(ICore core)
        {
            Core = core;
            InitializeComponent();
            InitCore();
        }

        public GalleryChartGroup(ICore core, GalleryChartGroupWorkspaceItemState state, IDictionary<int, IWorkspaceItem> restoredStates)
            : this(core)
        {
            Mode = state.Mode;
            // A null saved list counts as empty, and a chart whose symbol cannot be resolved is
            // dropped, so fewer charts than were saved may come back.
            foreach (var chart in state.ListOfChartsState?.Charts ?? new List<ListOfChartsWorkspaceItemState.ChartState>())
            {
                var instrument = core.InstrumentManager?.GetInstrument(chart.Symbol);
                if (instrument != null)
                    _listOfCharts.AddChart(new ChartItem(new DatafeedHistoryRequest(instrument, new TimeFrame(chart.Periodicity, chart.PeriodicityValue), chart.BarsCount)));
            }
            // Layout is restored only after the charts are added, so it is applied to the rebuilt
            // charts.
            _listOfCharts.RestoreLayout(state.ListOfChartsState);
            // The caption is the first chart's instrument, or null when no chart was restored.
            Text = Charts.FirstOrDefault()?.Instrument?.ToString();
        }

        public GalleryChartGroup(ICore core, GalleryChartGroupMode mode, IEnumerable<DatafeedHistoryRequest> initHistoryRequests, string selectedTemlate, string barType)
            : this(core)
        {
            Mode = mode;
            _selectedTemplateName = selectedTemlate;
            // The template is loaded here but applied only after the charts are added, so its
            // chart templates and layout reach the new charts.
            var template = selectedTemlate == null ? null : core.TemplateManager?.LoadTemplate(TemplateCategory, selectedTemlate);
            // A null sequence of requests gives a group with no charts.
            foreach (var request in initHistoryRequests ?? Enumerable.Empty<DatafeedHistoryRequest>())
                _listOfCharts.AddChart(new ChartItem(request));
            if (template != null)
                ApplyTemplate(template);
            Text = Charts.FirstOrDefault()?.Instrument?.ToString();
        }

        private void InitCore()
        {
            _listOfCharts = new ListOfCharts(Core, this) { Dock = DockStyle.Fill };
            Controls.Add(_listOfCharts);
            InitTemplateEvents();
        }

        private void InitializeComponent()
        {
            Name = "GalleryChartGroup";
            Size = new Size(800, 600);
        }

        private void InitTemplateEvents()
        {
            // These six subscriptions must match the six removals in ReleaseEvents.
            _listOfCharts.ChartRequestChanged += OnChartHistoryRequestChanged;
            _listOfCharts.LoadTemplateClick += OnTemplateSelected;
            _listOfCharts.SaveAsTemplateClick += OnSaveTemplateAs;
            _listOfCharts.SaveTemplateClick += OnSaveTemplateClick;
            _listOfCharts.SaveAsDefaultTemplateClick += OnSaveAsDefaultTemplateClick;
            _listOfCharts.RemoveTemplateClick += OnTemplateRemoved;
        }

        /// <summary>
        /// Writes the current state as the category default whatever name is selected, and leaves
        /// the selection as it is.
        /// </summary>
        private void OnSaveAsDefaultTemplateClick(object sender, EventArgs e)
        {
            SaveGalleryCgTemplateAs();
        }

        /// <summary>
        /// In the single-instrument mode the other charts follow the instrument of the chart whose
        /// request changed, each in its own time frame; in the default mode they follow its time frame.
        /// </summary>
        private void OnChartHistoryRequestChanged(object sender, EventArgs<IChart, DatafeedHistoryRequest> e)
        {
            // The time-frame sync runs first and returns at once outside the default mode, so only
            // one of the two syncs ever changes charts.
            OnChartTimeFrameChanged(sender, new EventArgs<IChart>(e.Val1));
            if (Mode != GalleryChartGroupMode.SingleInstrument || e.Val2?.Instrument == null)
                return;
            // The initiator is excluded, as are charts with no request or already on the
            // instrument. Example: charts on EURUSD H1, M15 and D1; the first switches to GBPUSD,
            // so the others become GBPUSD M15 and GBPUSD D1, with bar counts from BarsCountOf.
            foreach (var chart in GetChartsToSynchronize(e.Val1).Where(c => c.HistoryRequest != null && !Equals(c.HistoryRequest.Instrument, e.Val2.Instrument)))
                chart.HistoryRequest = new DatafeedHistoryRequest(e.Val2.Instrument, chart.HistoryRequest.TimeFrame, ListOfChartsBase.BarsCountOf(chart));
        }

        private void OnTemplateSelected(object sender, EventArgs<string> e)
        {
            LoadGalleryChartGroupTemplate(e.Value);
        }

        private void OnTemplateRenamed(object sender, EventArgs<string> e)
        {
            RenameGalleryCgTemplateTo(e.Value);
        }

        private void OnSaveTemplateClick(object sender, EventArgs e)
        {
            SaveGalleryCgTemplate();
        }

        private void OnDeleteTemplateClick(object sender, EventArgs e)
        {
            // With no selected name nothing is deleted; otherwise the refresh clears the
            // selection, since the name is no longer listed.
            if (_selectedTemplateName == null)
                return;
            Core.TemplateManager?.DeleteTemplate(TemplateCategory, _selectedTemplateName);
            UpdateGalleryCgTemplates();
        }

        private void OnTemplateRemoved(object sender, EventArgs<string> e)
        {
            // The given name is deleted; the current selection survives only if it is still among
            // the stored templates.
            Core.TemplateManager?.DeleteTemplate(TemplateCategory, e.Value);
            UpdateGalleryCgTemplates();
        }

        private void OnSaveTemplateAs(object sender, EventArgs<string> e)
        {
            // The new name becomes the selection first, so the save writes under it; a null name
            // would make the save go to the default.
            UpdateGalleryCgTemplates(e.Value);
            SaveGalleryCgTemplate();
        }

        public bool AutoSynchronize => false;

        public GalleryChartGroupMode Mode { get; private set; }

        public IEnumerable<IChart> Charts => _listOfCharts.Charts;

        public string TemplateCategory => CommonTemplateCategories.GalleryChartGroup;

        public string SelectedTemplateName => _selectedTemplateName;

        public ChartMode ChartsMode
        {
            get { return _listOfCharts.ChartsMode; }
            set { _listOfCharts.ChartsMode = value; }
        }

        public bool IsGalleryMode => true;

        public ToolStripMenuItem CreateChartGroupMenuItem(IChart chart)
        {
            return _listOfCharts.CreateChartGroupMenuItem(chart);
        }
        
        public void ReleaseChartGroupMenuItem(ToolStripMenuItem menuItem)
        {
            _listOfCharts.ReleaseChartGroupMenuItem(menuItem);
        }

        public ToolStripMenuItem CreateChartTemplateSyncMenuItem(IChart chart)
        {
            return _listOfCharts.GetChartTemplateSyncMenuItem(chart);
        }

        public void RemoveChartTemplateSyncMenuItem(IChart chart)
        {
            _listOfCharts.ReleaseChartTemplateSyncMenuItem(chart);
        }

        public object CreateChartGroupToolbarItem(IChart chart, object cmd)
        {
            // A null command is replaced by a fresh NCommand, so the list always receives one.
            return _listOfCharts.CreateChartGroupToolItem(chart, cmd ?? new NCommand());
        }
        
        public void ReleaseChartGroupMenuItem(object command)
        {
            // Anything that is not an NCommand reaches the list as null.
            _listOfCharts.ReleaseChartGroupToolItem(command as NCommand);
        }

        public void ApplyChartsTemplate(TemplateItem template, IChart initiator)
        {
            // The null check runs before any chart is touched, so an invalid call changes nothing.
            if (template == null)
                throw new ArgumentNullException("template");
            foreach (var chart in GetChartsToSynchronize(initiator))
                chart.ApplyTemplate(template);
        }

        public void ApplyChartsTemplatePart(TemplateItem template, ChartTemplatePart templatePart, IChart initiator)
        {
            if (template == null)
                throw new ArgumentNullException("template");
            foreach (var chart in GetChartsToSynchronize(initiator))
                chart.ApplyTemplatePart(template, templatePart);
        }

        private IEnumerable<IChart> GetChartsToSynchronize(IChart initiator, bool includeInitiator = false)
        {
            // The list is built before callers start changing charts. The initiator is skipped by
            // reference unless includeInitiator is set.
            return Charts.Where(c => includeInitiator || c != initiator).ToList();
        }

        public void Print()
        {
            // The bitmap and printer are disposed in any case; printing happens only when the
            // dialog returns OK.
            using (var image = (Bitmap)DrawChart())
            using (var printer = new SingleImagePrinter())
                if (printer.ShowPrintDialog() == DialogResult.OK)
                    printer.Print(image);
        }

        /// <summary>
        /// The gallery has no watermark of its own: the picture is the charts as laid out.
        /// </summary>
        public Image Draw2Image(bool chartOnly, bool drawWatermark)
        {
            // Both flags are ignored; the result is always the list's bitmap.
            return DrawChart();
        }

        private Image DrawChart()
        {
            return _listOfCharts.DrawToBitmap();
        }

        bool IChartGroup.CanActivate(IControl control)
        {
            return true;
        }

        public void Activate(IControl control)
        {
            // The host is activated before the control gets focus; either step is skipped when its
            // target is null.
            ControlHost?.Activate();
            control?.Focus();
        }

        /// <summary>
        /// Every gallery group reports the same host id, 0.
        /// </summary>
        int IControlHost.Id => 0;

        public bool IsWindow => false;

        public bool IsValid => true;

        public bool IsActive => true;

        public Icon Icon { get; set; }

        public bool CanActivate => true;

        public void Activate()
        {
            ControlHost?.Activate();
        }

        public void Close()
        {
            ControlHost?.Close();
        }

        /// <summary>
        /// The group's hot keys act on the chart that has the focus; other keys go on as usual.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Each chart is cast to Control, so a chart that is not a Control would throw here.
            // ContainsFocus also matches focus on a child of the chart.
            var chart = Charts.FirstOrDefault(c => ((Control)c).ContainsFocus);
            // Base processing runs only when no chart has focus or the list did not handle the
            // key.
            return (chart != null && ProcessHotKey(keyData, chart)) || base.ProcessDialogKey(keyData);
        }

        public bool ProcessHotKey(Keys keyData, IChart chart)
        {
            return _listOfCharts.ProcessHotKey(keyData, chart);
        }

        public override void OnClosing(ref bool cancel)
        {
            // The list may set cancel; the base closing step runs only if it stayed false.
            _listOfCharts.OnClosing(ref cancel);
            if (!cancel)
                base.OnClosing(ref cancel);
        }

        public override void OnClosed()
        {
            // The list is told first, then the base class.
            _listOfCharts.OnClosed();
            base.OnClosed();
        }
        
        internal void IncreaseTimeFrames()
        {
            // There is no upper bound; each time frame value grows by one.
            ChangeTimeFrames(value => value + 1);
        }

        internal void DecreaseTimeFrames()
        {
            // Values never drop below 1: 5 becomes 4, and 1 stays 1.
            ChangeTimeFrames(value => Math.Max(1, value - 1));
        }

        private void ChangeTimeFrames(Func<int, int> changeValue)
        {
            _listOfCharts.ModifyTimeFrames(changeValue);
        }

        /// <summary>
        /// In the default mode (several instruments) the other charts take the time frame of the
        /// chart that changed it.
        /// </summary>
        private void OnChartTimeFrameChanged(object sender, EventArgs<IChart> e)
        {
            // A null chart, request or time frame gives null and ends the handler.
            var timeFrame = e.Value?.HistoryRequest?.TimeFrame;
            if (Mode != GalleryChartGroupMode.Default || timeFrame == null)
                return;
            // Example in default mode: charts on EURUSD H1 and GBPUSD M15; the first moves to H4,
            // so the second becomes GBPUSD H4. It keeps its own instrument and its request's
            // BarsCount.
            foreach (var chart in GetChartsToSynchronize(e.Value).Where(c => c.HistoryRequest != null && !Equals(c.HistoryRequest.TimeFrame, timeFrame)))
                chart.HistoryRequest = new DatafeedHistoryRequest(chart.HistoryRequest.Instrument, timeFrame, chart.HistoryRequest.BarsCount);
        }

        private void LoadGalleryChartGroupTemplate()
        {
            // Loads the category default; with no default name or manager, nothing happens.
            LoadGalleryChartGroupTemplate(Core.TemplateManager?.GetDefaultTemplateName(TemplateCategory));
        }

        private void LoadGalleryChartGroupTemplate(string templateName)
        {
            var template = templateName == null ? null : Core.TemplateManager?.LoadTemplate(TemplateCategory, templateName);
            // A missing template leaves the selection and the charts unchanged.
            if (template == null)
                return;
            // The selection is set before applying, so a later save goes under this name.
            UpdateGalleryCgTemplates(templateName);
            ApplyTemplate(template);
        }

        /// <summary>
        /// A selected template that was deleted is no longer selected.
        /// </summary>
        private void UpdateGalleryCgTemplates()
        {
            // Without a template manager the list is empty, so the selection is cleared.
            var templates = Core.TemplateManager?.GetTemplates(TemplateCategory) ?? Enumerable.Empty<string>();
            UpdateGalleryCgTemplates(templates.Contains(_selectedTemplateName) ? _selectedTemplateName : null);
        }

        private void UpdateGalleryCgTemplates(string newTemplateName)
        {
            _selectedTemplateName = newTemplateName;
        }

        /// <summary>
        /// Saves the group's template under the selected name (as the default without one).
        /// </summary>
        private void SaveGalleryCgTemplate()
        {
            var template = GetTemplate();
            if (template == null || Core.TemplateManager == null)
                return;
            // Without a selected name the template overwrites the category default; otherwise it
            // is stored under that name.
            if (_selectedTemplateName == null)
                Core.TemplateManager.SaveDefaultTemplate(TemplateCategory, template);
            else
                Core.TemplateManager.SaveTemplate(TemplateCategory, _selectedTemplateName, template);
        }

        private void SaveGalleryCgTemplateAs()
        {
            // Always writes the default template and never changes the selection.
            var template = GetTemplate();
            if (template != null)
                Core.TemplateManager?.SaveDefaultTemplate(TemplateCategory, template);
        }

        private void RenameGalleryCgTemplate()
        {

        }

        private void RenameGalleryCgTemplateTo(string newName)
        {
            // Nothing happens without a selected template or with a null or empty new name.
            if (_selectedTemplateName == null || string.IsNullOrEmpty(newName))
                return;
            Core.TemplateManager?.RenameTemplate(TemplateCategory, _selectedTemplateName, newName);
            // The selection follows the renamed template, so later saves use the new name.
            UpdateGalleryCgTemplates(newName);
        }

        public static void RegisterWorkspaceItemsClass()
        {
            // Registers the state class that Save produces and the restoring constructor reads.
            BaseWorkspaceItemState.RegisterType(typeof(GalleryChartGroupWorkspaceItemState));
        }

        /// <summary>
        /// The group exposes no sub-items; its charts are saved inside ListOfChartsState.
        /// </summary>
        public IEnumerable<IWorkspaceItem> SubItems => Enumerable.Empty<IWorkspaceItem>();

        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            // The state is also stored in states under this group, overwriting any existing entry
            // for it.
            var state = new GalleryChartGroupWorkspaceItemState { Mode = Mode, ListOfChartsState = _listOfCharts.Save(states) };
            states[this] = state;
            return state;
        }

        /// <summary>
        /// The charts take the template's time frames, chart templates and layout; each keeps the
        /// instrument of the chart in its place.
        /// </summary>
        public void ApplyTemplate(TemplateItem template)
        {
            // A template of any other type is ignored without error.
            var groupTemplate = template as ChartGroupTemplateItemBase;
            if (groupTemplate != null)
                _listOfCharts.ApplyTemplate(groupTemplate.ListOfChartTemplate, null, null);
        }

        public TemplateItem GetTemplate()
        {
            // Name is the selected name, which may be null; the chart part comes from the list's
            // current state.
            return new GalleryChartGroupTemplateItem { Name = _selectedTemplateName, ListOfChartTemplate = _listOfCharts.GetTemplate() };
        }

        protected override void Dispose(bool disposing)
        {
            // Events are detached only on an explicit dispose, before the base class disposes the
            // controls.
            if (disposing)
                ReleaseEvents();
            base.Dispose(disposing);
        }

        private void ReleaseEvents()
        {
            _listOfCharts.ChartRequestChanged -= OnChartHistoryRequestChanged;
            _listOfCharts.LoadTemplateClick -= OnTemplateSelected;
            _listOfCharts.SaveAsTemplateClick -= OnSaveTemplateAs;
            _listOfCharts.SaveTemplateClick -= OnSaveTemplateClick;
            _listOfCharts.SaveAsDefaultTemplateClick -= OnSaveAsDefaultTemplateClick;
            _listOfCharts.RemoveTemplateClick -= OnTemplateRemoved;
        }
    }
}
