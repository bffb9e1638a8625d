/*
 * Holds an ordered list of charts that belong to one chart group, as a WinForms control that also
 * serves as their host, while subclasses supply the layout, adding, removing, maximizing and
 * template logic. Charts enter through CreateChartFromChartItem, which subscribes to their events
 * and raises ChartAdded. They leave through RemoveFromChartCollection, which unsubscribes, clears
 * their group and raises ChartRemoved. Each entry carries a Loaded flag: it is cleared when the
 * chart's request changes and set when its history arrives, and HistoryLoaded fires once all flags
 * are set. Time-frame, instrument and synchronize actions never edit a request; they give each
 * chart a new DatafeedHistoryRequest, and BarsCountOf keeps its bar count. Template menu clicks
 * become events, which HandleTemplateClicks can route to the core's template manager.
 */
using ValbeZa.Helper;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.GuiManager;
using Nevron.UI.WinForm.Controls;

// ReSharper disable once CheckNamespace
namespace ValbeZa.GuiManager.ChartGroups
{
    /// <summary>
    /// Implements IControlHost because every chart created here gets this control as its
    /// ControlHost, so closing and activating a chart go through the members below.
    /// </summary>
    internal abstract class ListOfChartsBase : AlroniaBaseUserControl, IControlHost
    {
        protected readonly ICore Core;
        /// <summary>
        /// The position in this list is the chart number used by GetChartIndex, GetChartByIndex,
        /// the menu item Tags and ChartEventArgs. In this class, entries are added only in
        /// CreateChartFromChartItem and removed only in RemoveFromChartCollection.
        /// </summary>
        protected readonly List<ChartInGroup> _charts;

        /// <summary>
        /// May be null. Most members check it and then act on this list alone or do nothing, while
        /// the template handlers read its category directly.
        /// </summary>
        protected readonly IChartGroup ChartGroup;
        private ChartMode _chartMode;
        /// <summary>
        /// Set and cleared by ChartMaxMinChartSize and cleared when that chart is removed.
        /// Ctrl+Space compares against it to decide between maximizing and restoring.
        /// </summary>
        private IChart _maximizedChart;

        public abstract bool AllowAddNewChart { get; }
        public abstract bool AddChart(ChartItem chartItem, IChart senderChart = null);
        public abstract void RemoveChart(int index);

        public abstract ChartGroupToolStripMenuItem CreateChartGroupMenuItem(IChart chart);
        public abstract void ReleaseChartGroupMenuItem(ToolStripMenuItem menuItem);

        public abstract ToolStripMenuItem GetChartTemplateSyncMenuItem(IChart chart);
        public abstract void ReleaseChartTemplateSyncMenuItem(IChart chart);

        public abstract NCommand CreateChartGroupToolItem(IChart chart, object command);
        public abstract void ReleaseChartGroupToolItem(NCommand command);

        /// <summary>
        /// Called only from ChartMaxMinChartSize, after _maximizedChart already holds the new
        /// state.
        /// </summary>
        protected abstract void Maximize(IChart chart, bool updateZoom);
        protected abstract void Minimize(IChart chart);

        public abstract void ApplyTemplate(TemplateItem template, Instrument selectedInstrument, ListOfChartsBase originList);
        public abstract TemplateItem GetTemplate();

        protected NCommand ChartGroupToolbarItem;

        public ChartMode ChartsMode
        {
            get { return _chartMode; }
            // Stores the mode, then pushes it to each chart currently in the list.
            set
            {
                _chartMode = value;
                foreach (var item in _charts)
                    item.Chart.ChartMode = value;
            }
        }

        public bool ChartsLoaded
        {
            // Uses All, so it is true for an empty list as well.
            get { return _charts.All(c => c.Loaded); }
        }

        protected ListOfChartsBase(ICore core, IChartGroup chartGroup)
        {
            Core = core;
            _charts = new List<ChartInGroup>();
            ChartGroup = chartGroup;
        }

        public bool HasMaximizedChart()
        {
            return _maximizedChart != null;
        }

        public Bitmap DrawToBitmap()
        {
            // Each side is at least 1, because Bitmap cannot be built with a zero width or height,
            // as with a collapsed control. The caller owns the returned bitmap and must dispose
            // it.
            var bitmap = new Bitmap(Math.Max(1, ClientSize.Width), Math.Max(1, ClientSize.Height));
            DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
            return bitmap;
        }

        /// <summary>
        /// A group's hot keys: Ctrl with + or - steps the time frames of the charts, Ctrl+Space maximizes the chart
        /// or puts it back (ChartGroupBase's keys), F5 reloads the chart.
        /// </summary>
        internal bool ProcessHotKey(Keys keyData, IChart chart)
        {
            // Returns true only when the key was handled, so the caller can pass unhandled keys
            // on. Keys.Add and Keys.Subtract are the numeric keypad's plus and minus.
            switch (keyData)
            {
                case Keys.Space | Keys.Control:
                    // The argument is true when this chart is not the maximized one, so the same
                    // keys on the maximized chart restore it.
                    if (chart != null)
                        ChartMaxMinChartSize(chart, new EventArgs<bool>(_maximizedChart != chart));
                    return chart != null;
                case Keys.Add | Keys.Control:
                    IncreaseTimeFrames();
                    return true;
                case Keys.Subtract | Keys.Control:
                    DecreaseTimeFrames();
                    return true;
                case Keys.F5:
                    chart?.ReloadChart();
                    return chart != null;
                default:
                    return false;
            }
        }

        internal void IncreaseTimeFrames()
        {
            // Has no upper bound. For example, a value of 15 becomes 16.
            ModifyTimeFrames(value => value + 1);
        }

        internal void DecreaseTimeFrames()
        {
            // Floors at 1. For example, 5 becomes 4 and 1 stays 1.
            ModifyTimeFrames(value => Math.Max(1, value - 1));
        }

        /// <summary>
        /// Gives every chart of the group a time frame of the same periodicity with its value changed.
        /// </summary>
        internal void ModifyTimeFrames(Func<int, int> mod)
        {
            // Charts returns a new list on each call, so the loop runs over a snapshot while
            // requests are reassigned. Charts without a request are skipped.
            foreach (var chart in Charts.Where(c => c.HistoryRequest != null))
            {
                var request = chart.HistoryRequest;
                // The periodicity is kept and only its value goes through mod. A time frame that
                // is not a TimeFrame counts as value 1, so DecreaseTimeFrames turns it into 1 and
                // IncreaseTimeFrames into 2.
                var timeFrame = new TimeFrame(request.TimeFrame.Periodicity, mod((request.TimeFrame as TimeFrame)?.PeriodicityValue ?? 1));
                // Assigns a new request rather than editing the old one, and BarsCountOf keeps the
                // chart's bar count.
                chart.HistoryRequest = new DatafeedHistoryRequest(request.Instrument, timeFrame, BarsCountOf(chart));
            }
        }

        /// <summary>
        /// The items every group offers for the chart of the given number: Synchronize (the charts of
        /// this list take its time frame), Synchronize All (every chart of the group does) and Public Mode.
        /// With one chart there is nothing to synchronize.
        /// </summary>
        public virtual void SetMenuParameters(ToolStripMenuItem menuItem, int chartNumber)
        {
            // The Tag stores the chart number, and the click handlers read it back through
            // GetChartByIndex.
            var sync = new ToolStripMenuItem(Properties.Resources.ListOfCharts_CreateChartGroupMenuItem_Synchronize, Properties.Resources.Sync, SyncChartContextMenuLocalOnClick) { Tag = chartNumber, ToolTipText = Properties.Resources.Str_SyncChartsMenuItemExplanition };
            var syncAll = new ToolStripMenuItem("Synchronize All", null, SyncAllChartContextMenuLocalOnClick) { Tag = chartNumber };
            // Synchronize looks only at this list, so it is disabled with fewer than two charts
            // here.
            if (ChartsCount < 2)
                DisableMenuWithSubItems(sync);
            // Synchronize All counts the charts of the whole group, and it is disabled when there
            // is no group.
            if (ChartGroup == null || ChartGroup.Charts.Count() < 2)
                DisableMenuWithSubItems(syncAll);
            // Checked for any mode other than Standard.
            var publicMode = new ToolStripMenuItem(Properties.Resources.ListOfCharts_Public_Mode, Properties.Resources.Img_GlobalChartPublicMode, PublicModeMenuOnClick) { Checked = ChartsMode != ChartMode.Standard };
            // The items are appended to whatever the drop-down already holds, ending with a
            // separator, so an override can add its own items after calling this.
            menuItem.DropDownItems.AddRange(new ToolStripItem[] { sync, syncAll, publicMode, new ToolStripSeparator() });
        }

        /// <summary>
        /// The other charts of this list take the time frame of the clicked item's chart, each keeping its instrument.
        /// </summary>
        protected void SyncChartContextMenuLocalOnClick(object sender, EventArgs e)
        {
            // A missing Tag or a sender that is not a ToolStripItem gives -1, which
            // GetChartByIndex turns into null, and then the click does nothing.
            var chart = GetChartByIndex((sender as ToolStripItem)?.Tag as int? ?? -1);
            if (chart?.HistoryRequest != null)
                SynchronizeTimeFrame(chart, Charts);
        }

        /// <summary>
        /// After the explanation is confirmed, every chart of the group (all its tabs) takes the time
        /// frame of the clicked item's chart.
        /// </summary>
        protected void SyncAllChartContextMenuLocalOnClick(object sender, EventArgs e)
        {
            var chart = GetChartByIndex((sender as ToolStripItem)?.Tag as int? ?? -1);
            if (chart?.HistoryRequest == null || ChartGroup == null)
                return;
            // When there is no message box service, nothing is asked and the synchronization goes
            // ahead. With a message box, only OK continues.
            var msgBox = Core.GuiManager?.HostManager?.MsgBox;
            if (msgBox != null && msgBox.ShowMessage(Properties.Resources.Str_SyncAllChartsMenuItemExplanition, MessageBoxButtons.OKCancel, MessageBoxIcon.Information, null, null) != DialogResult.OK)
                return;
            SynchronizeTimeFrame(chart, ChartGroup.Charts);
        }

        /// <summary>
        /// Skips the initiator, charts without a request and charts whose time frame already equals
        /// the initiator's. The rest get that time frame with their own instrument and bar count.
        /// </summary>
        private static void SynchronizeTimeFrame(IChart initiator, IEnumerable<IChart> charts)
        {
            var timeFrame = initiator.HistoryRequest.TimeFrame as TimeFrame;
            // ToList takes the matching charts first, so reassigning requests does not change the
            // sequence being read. The static Equals also accepts null time frames.
            foreach (var chart in charts.Where(c => c != initiator && c.HistoryRequest != null && !Equals(c.HistoryRequest.TimeFrame, timeFrame)).ToList())
                chart.HistoryRequest = new DatafeedHistoryRequest(chart.HistoryRequest.Instrument, timeFrame, BarsCountOf(chart));
        }

        /// <summary>
        /// Public Mode switches the group's charts between the standard and the public mode.
        /// </summary>
        protected void PublicModeMenuOnClick(object sender, EventArgs eventArgs)
        {
            // The toggle reads this list's mode. With a group, the group's setter spreads the new
            // mode; without one, only this list changes.
            if (ChartGroup != null)
                ChartGroup.ChartsMode = ChartsMode == ChartMode.Standard ? ChartMode.Public : ChartMode.Standard;
            else
                ChartsMode = ChartsMode == ChartMode.Standard ? ChartMode.Public : ChartMode.Standard;
        }

  /* templates */

        /// <summary>
        /// The commands list the saved templates of the group's category, one for each.
        /// </summary>
        protected List<MenuCommand> LoadCommandsCallback()
        {
            return TemplateNames().Select(CreateCommand).ToList();
        }

        protected List<MenuCommand> SaveAsCommandsCallback()
        {
            // Offers the names of existing templates; picking one raises SaveAsTemplateClick with
            // that name.
            return TemplateNames().Select(name => new MenuCommand(name, SaveTemplateExecute)).ToList();
        }

        protected List<MenuCommand> RemoveCommandsCallback()
        {
            return TemplateNames().Select(CreateRemoveCommand).ToList();
        }

        private IEnumerable<string> TemplateNames()
        {
            // Gives an empty sequence when there is no group, no category or no template manager,
            // so the three callbacks then build empty menus.
            var category = ChartGroup?.TemplateCategory;
            return category == null ? Enumerable.Empty<string>() : Core.TemplateManager?.GetTemplates(category) ?? Enumerable.Empty<string>();
        }

        /// <summary>
        /// A command's parameter is the name of its template.
        /// </summary>
        protected void SaveTemplateExecute(object obj)
        {
            OnSaveAsTemplateClick(new EventArgs<string>(obj as string));
        }

        protected void LoadTemplateExecute(object obj)
        {
            OnLoadTemplateClick(new EventArgs<string>(obj as string));
        }

        protected void RemoveTemplateExecute(object obj)
        {
            OnRemoveTemplateClick(new EventArgs<string>(obj as string));
        }

        protected void CmdListOfChartsPrintChartGroupClick(object sender, EventArgs e)
        {
            ChartGroup?.Print();
        }

        /// <summary>
        /// Prints each chart of the list on a page of its own, after one print dialog.
        /// </summary>
        protected void CmdListOfChartsPrintChartGroupListClick(object sender, EventArgs e)
        {
            // OfType keeps only the results that are Bitmaps, which drops nulls. The finally block
            // disposes the images whether the dialog is cancelled, printing fails or there are no
            // images.
            var images = Charts.Select(c => c.Draw2Image(false, true)).OfType<Bitmap>().ToArray();
            try
            {
                if (images.Length == 0)
                    return;
                using (var printer = new SingleImagePrinter())
                    if (printer.ShowPrintDialog() == DialogResult.OK)
                        printer.Print(images);
            }
            finally
            {
                foreach (var image in images)
                    image.Dispose();
            }
        }

        /// <summary>
        /// Load and Remove take the name of the clicked item; Save As asks for a name.
        /// </summary>
        protected void CmdListOfChartsTemplateLoadClick(object sender, EventArgs e)
        {
            // The clicked item's Text is used as the template name. A sender that is not a
            // ToolStripItem gives null.
            LoadTemplateExecute((sender as ToolStripItem)?.Text);
        }

        protected void CmdListOfChartsTemplateSaveClick(object sender, EventArgs e)
        {
            // Carries no name. HandleTemplateClicks treats this the same as Save As Default.
            OnSaveTemplateClick(e);
        }

        protected void CmdListOfChartsTemplateSaveAsClick(object sender, EventArgs e)
        {
            NInputDialog.ShowInputDialog("Please enter template name:", "Save As ...", string.Empty, "OK", "Cancel");
            // The Closed handler is attached to the dialog that ShowInputDialog left in
            // LastInputDialog.
            var dialog = NInputDialog.LastInputDialog;
            dialog.Closed += (s, args) =>
            {
                if (dialog.DialogResult != ResultButton.OK)
                    return;
                // A name the template manager refuses keeps the dialog open.
                var name = dialog.CommandItem.Text.Trim();
                // Leading and trailing spaces are trimmed before the check. A name the manager
                // rejects, or the lack of a manager, keeps the dialog open until Cancel is
                // pressed.
                args.CancelClosing = Core.TemplateManager?.IsValidName(name) != true;
                if (!args.CancelClosing)
                    SaveTemplateExecute(name);
            };
        }

        protected void CmdListOfChartsTemplateSaveAsDefaultClick(object sender, EventArgs e)
        {
            OnSaveAsDefaultTemplateClick(e);
        }

        protected void CmdListOfChartsTemplateRemoveClick(object sender, EventArgs e)
        {
            RemoveTemplateExecute((sender as ToolStripItem)?.Text);
        }

        protected void CmdListOfChartsSaveAsImageClick(object sender, EventArgs e)
        {
            // The default file name comes from the control's Text. The bitmap is drawn before the
            // dialog opens and disposed whether or not it is saved.
            using (var dialog = new SaveFileDialog { Filter = "PNG|*.png", FileName = Text + ".png" })
            using (var image = DrawToBitmap())
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    image.Save(dialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
        }

  /* end templates */

        protected void DisableMenuWithSubItems(ToolStripMenuItem item)
        {
            item.Enabled = false;
            // Recurses through nested submenus. Items that are not menu items, such as separators,
            // are left as they are.
            foreach (var subItem in item.DropDownItems.OfType<ToolStripMenuItem>())
                DisableMenuWithSubItems(subItem);
        }

        protected string GetChartTitle(int chartNumber)
        {
            var chart = GetChartByIndex(chartNumber);
            // Gives null for an invalid chart number or when there is no chart manager.
            return chart == null ? null : Core.ChartManager?.FormatWindowCaption2HistoryRequest(chart.HistoryRequest);
        }

        protected static void CleanDropDownMenuHelper(DropDownMenuHelper helper)
        {
            helper?.Dispose();
        }

        public List<IChart> Charts
        {
            // Builds a new list on each call, so changing it does not touch _charts.
            get { return _charts.Select(c => c.Chart).ToList(); }
        }

        public int ChartsCount
        {
            get { return _charts.Count; }
        }

        public int GetChartIndex(IChart chart)
        {
            // Matches by reference and gives -1 when the chart is not in the list.
            return _charts.FindIndex(c => c.Chart == chart);
        }

        public IChart GetChartByIndex(int index)
        {
            // An index out of range gives null instead of throwing.
            return index >= 0 && index < _charts.Count ? _charts[index].Chart : null;
        }

        /// <summary>
        /// Every chart of the group shows the instrument, each in its own time frame.
        /// </summary>
        public void SetInstrument(Instrument instrument, IControl initiator)
        {
            // The initiator is excluded by reference, and charts without a request are left
            // unchanged. The rest keep their time frame and bar count.
            foreach (var chart in Charts.Where(c => c != initiator && c.HistoryRequest != null))
                chart.HistoryRequest = new DatafeedHistoryRequest(instrument, chart.HistoryRequest.TimeFrame, BarsCountOf(chart));
        }

        public void SetInstrument(Instrument instrument, TimeFrame timeFrame, IControl initiator)
        {
            // Unlike the overload above, this one also replaces each chart's time frame with the
            // given one.
            foreach (var chart in Charts.Where(c => c != initiator && c.HistoryRequest != null))
                chart.HistoryRequest = new DatafeedHistoryRequest(instrument, timeFrame, BarsCountOf(chart));
        }

        int IControlHost.Id { get { return GetHashCode(); } }

        public bool IsWindow { get { return false; } }

        public bool IsValid { get { return !IsDisposed; } }

        /// <summary>
        /// True when focus is on this control or any control inside it.
        /// </summary>
        public bool IsActive { get { return ContainsFocus; } }

        /// <summary>
        /// The setter ignores the value.
        /// </summary>
        public Icon Icon { get { return null; } set { } }

        public bool CanActivate { get { return !IsDisposed; } }

        public void Activate()
        {
            // Activation is left to the group, which receives this list; with no group nothing
            // happens.
            ChartGroup?.Activate(this);
        }

        /// <summary>
        /// Closing a chart's host takes the chart out of the group.
        /// </summary>
        public void Close()
        {
            // Goes through CloseControlHelper for each chart, so a chart that cancels stays and
            // the rest are removed through the subclass's RemoveChart.
            foreach (var chart in Charts)
                CloseControlHelper(chart);
        }

        public override void OnClosing(ref bool cancel)
        {
            // Stops at the first chart that sets cancel, and later charts are not asked. Charts
            // that do not implement IControlClosing are not consulted.
            foreach (var chart in Charts.OfType<IControlClosing>())
            {
                chart.OnClosing(ref cancel);
                if (cancel)
                    return;
            }
        }

        public override void OnClosed()
        {
            // For each chart, in order: it is told it closed, it is taken out of the list
            // (unsubscribed, with ChartRemoved raised) and then it is disposed. The abstract
            // RemoveChart is not called here.
            foreach (var chart in Charts)
            {
                (chart as IControlClosed)?.OnClosed();
                RemoveFromChartCollection(chart);
                chart.Dispose();
            }
            base.OnClosed();
        }

        /// <summary>
        /// Returns false for a control that is not a chart, a chart that is not in this list, or a
        /// chart whose OnClosing cancels.
        /// </summary>
        protected bool CloseControlHelper(IControl control)
        {
            var chart = control as IChart;
            if (chart == null || GetChartIndex(chart) < 0)
                return false;
            var cancel = false;
            (chart as IControlClosing)?.OnClosing(ref cancel);
            if (cancel)
                return false;
            // The index is looked up again after OnClosing and then passed to the subclass's
            // RemoveChart.
            RemoveChart(GetChartIndex(chart));
            return true;
        }

        public virtual IEnumerable<IWorkspaceItem> SubItems
        {
            get
            {
                // Only charts that implement IWorkspaceItem are listed.
                return Charts.OfType<IWorkspaceItem>();
            }
        }

        public virtual ListOfChartsWorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            var state = new ListOfChartsWorkspaceItemState();
            // Charts without a request or instrument are left out, so the saved state can hold
            // fewer entries than ChartsCount. A time frame that is not a TimeFrame is saved with
            // value 1.
            foreach (var chart in Charts.Where(c => c.HistoryRequest?.Instrument != null))
                state.Charts.Add(new ListOfChartsWorkspaceItemState.ChartState
                {
                    Symbol = chart.HistoryRequest.Instrument.Symbol,
                    Periodicity = chart.HistoryRequest.TimeFrame.Periodicity,
                    PeriodicityValue = (chart.HistoryRequest.TimeFrame as TimeFrame)?.PeriodicityValue ?? 1,
                    BarsCount = BarsCountOf(chart)
                });
            return state;
        }

        protected void OnChartAdded(ChartEventArgs e)
        {
            ChartAdded?.Invoke(this, e);
        }

        protected void OnChartRemoved(ChartEventArgs e)
        {
            ChartRemoved?.Invoke(this, e);
        }

        protected void OnChartSync(EventArgs<IChart> e)
        {
            ChartSync?.Invoke(this, e);
        }

        /// <summary>
        /// ChartAdded carries the new chart's index, which is the last one. ChartRemoved carries
        /// the index the chart had before it was removed.
        /// </summary>
        public event EventHandler<ChartEventArgs> ChartAdded;
        public event EventHandler<ChartEventArgs> ChartRemoved;
        public event EventHandler<EventArgs<IChart>> ChartSync;
        /// <summary>
        /// Raised with the chart's new request each time a chart in the list changes its request.
        /// </summary>
        public event EventHandler<EventArgs<IChart, DatafeedHistoryRequest>> ChartRequestChanged;
        /// <summary>
        /// Raised each time a chart finishes loading and every chart's Loaded flag is set, so a
        /// later reload can raise it again.
        /// </summary>
        public event EventHandler<EventArgs> HistoryLoaded;

        private void OnHistoryLoaded(EventArgs e)
        {
            HistoryLoaded?.Invoke(this, e);
        }

        private void OnChartRequestChanged(IChart chart, DatafeedHistoryRequest request)
        {
            ChartRequestChanged?.Invoke(this, new EventArgs<IChart, DatafeedHistoryRequest>(chart, request));
        }

        /// <summary>
        /// Raised by the template menu handlers with this list as sender. HandleTemplateClicks can
        /// subscribe the template manager to them.
        /// </summary>
        public event EventHandler<EventArgs<string>> LoadTemplateClick;
        public event EventHandler<EventArgs<string>> SaveAsTemplateClick;
        public event EventHandler<EventArgs> SaveTemplateClick;
        public event EventHandler<EventArgs> SaveAsDefaultTemplateClick;
        public event EventHandler<EventArgs<string>> RemoveTemplateClick;

        protected void OnLoadTemplateClick(EventArgs<string> e)
        {
            LoadTemplateClick?.Invoke(this, e);
        }

        protected void OnSaveAsTemplateClick(EventArgs<string> e)
        {
            SaveAsTemplateClick?.Invoke(this, e);
        }

        protected void OnSaveTemplateClick(EventArgs e)
        {
            SaveTemplateClick?.Invoke(this, e);
        }

        protected void OnSaveAsDefaultTemplateClick(EventArgs e)
        {
            SaveAsDefaultTemplateClick?.Invoke(this, e);
        }

        protected void OnRemoveTemplateClick(EventArgs<string> e)
        {
            RemoveTemplateClick?.Invoke(this, e);
        }

        /// <summary>
        /// The template events of a group that keeps no selected template (the list and tab groups):
        /// its group template is loaded, saved (as the default without a name) and removed in its category.
        /// </summary>
        internal void HandleTemplateClicks(ITemplatable group)
        {
            // Each call adds another set of handlers, so calling it twice would run every action
            // twice. The category is read from ChartGroup when a click happens.
            EventHandler<EventArgs> saveDefault = (s, e) => Core.TemplateManager?.SaveDefaultTemplate(ChartGroup.TemplateCategory, group.GetTemplate());
            LoadTemplateClick += (s, e) =>
            {
                // When there is no manager or no template is loaded, the group is left unchanged.
                var template = Core.TemplateManager?.LoadTemplate(ChartGroup.TemplateCategory, e.Value);
                if (template != null)
                    group.ApplyTemplate(template);
            };
            SaveAsTemplateClick += (s, e) => Core.TemplateManager?.SaveTemplate(ChartGroup.TemplateCategory, e.Value, group.GetTemplate());
            SaveTemplateClick += saveDefault;
            SaveAsDefaultTemplateClick += saveDefault;
            RemoveTemplateClick += (s, e) => Core.TemplateManager?.DeleteTemplate(ChartGroup.TemplateCategory, e.Value);
        }

        /// <summary>
        /// A request for the instrument in the time frame and bar count of the group's last chart
        /// (a day chart of 300 bars in an empty group).
        /// </summary>
        protected DatafeedHistoryRequest CreateEmptyRequest(IInstrument instrument)
        {
            // The last chart that has a request decides the time frame and bar count. For example,
            // a last chart with 500 bars gives a new request of 500 bars.
            var last = Charts.LastOrDefault(c => c.HistoryRequest != null)?.HistoryRequest;
            // When the last time frame is not a TimeFrame it falls back to Day1, and a bar count
            // of zero or less falls back to 300.
            return new DatafeedHistoryRequest(instrument as Instrument, last?.TimeFrame as TimeFrame ?? TimeFrame.Day1, last == null || last.BarsCount <= 0 ? 300 : last.BarsCount);
        }

        /// <summary>
        /// The number of bars the chart asks for; a request for a date range counts the bars it got.
        /// </summary>
        internal static int BarsCountOf(IChart chart)
        {
            // The chart must have a HistoryRequest, and its callers filter for this. Examples:
            // BarsCount 200 gives 200; BarsCount 0 with 57 loaded bars gives 57; 0 with no bar
            // list gives 300; 0 with an empty bar list gives 1.
            return chart.HistoryRequest.BarsCount > 0 ? chart.HistoryRequest.BarsCount : Math.Max(1, chart.Bars?.Count ?? 300);
        }

        protected DatafeedHistoryRequest CreateEmptyRequest()
        {
            // Uses the instrument of the first chart that has one, or null when none has.
            return CreateEmptyRequest(Charts.Select(c => c.HistoryRequest?.Instrument).FirstOrDefault(i => i != null));
        }

        /// <summary>
        /// The chart manager creates the chart; the group takes it out of the document the manager
        /// opens it in and keeps it.
        /// </summary>
        protected IChart CreateChartFromChartItem(ChartItem chartItem)
        {
            // Requires Core.ChartManager. The chart item's own request wins over the empty
            // request.
            var chart = Core.ChartManager.CreateChart(chartItem.Request ?? CreateEmptyRequest(), chartItem.Template);
            (Core.GuiManager?.HostManager as FrmMainHost)?.ReleaseControl(chart);
            chart.ChartGroup = ChartGroup;
            chart.ControlHost = this;
            // The chart is handed back through the item so the subclass can place it.
            chartItem.Panel = chart;
            // The chart is added to the list before its events are subscribed and ChartAdded is
            // raised, so the index given is Count - 1.
            _charts.Add(new ChartInGroup(chart));
            SubscribeChartEvents(chart);
            OnChartAdded(new ChartEventArgs(chart, _charts.Count - 1));
            return chart;
        }

        /// <summary>
        /// An override should call the base, or the Loaded tracking and ChartRequestChanged stop
        /// working for that chart. It should also be matched in UnSubscribeChartEvents.
        /// </summary>
        protected virtual void SubscribeChartEvents(IChart chart)
        {
            chart.HistoryRequestChanged += ChartOnHistoryRequestChanged;
            chart.OnHistoryLoaded += ChartOnHistoryLoaded;
        }

        protected virtual void UnSubscribeChartEvents(IChart chart)
        {
            chart.HistoryRequestChanged -= ChartOnHistoryRequestChanged;
            chart.OnHistoryLoaded -= ChartOnHistoryLoaded;
        }

        private void ChartOnHistoryLoaded(object sender, DatafeedHistoryRequest request)
        {
            // The sender is matched by reference, and a chart no longer in the list is ignored.
            var item = _charts.FirstOrDefault(c => c.Chart == sender);
            if (item == null)
                return;
            item.Loaded = true;
            if (ChartsLoaded)
                OnHistoryLoaded(EventArgs.Empty);
        }

        protected void RemoveFromChartCollection(IChart chart)
        {
            var index = GetChartIndex(chart);
            if (index < 0)
                return;
            // The chart is unsubscribed before it is removed, so it no longer affects Loaded
            // tracking. The chart is not disposed here; that is left to the caller, as OnClosed
            // does.
            UnSubscribeChartEvents(chart);
            _charts.RemoveAt(index);
            if (_maximizedChart == chart)
                _maximizedChart = null;
            chart.ChartGroup = null;
            // The index given is the one the chart had before removal.
            OnChartRemoved(new ChartEventArgs(chart, index));
        }

        private int GetChartIndexByChildId(IChart chart)
        {
            return GetChartIndex(chart);
        }

        /// <summary>
        /// The chart asks to fill the group (true) or to go back to its place (false).
        /// </summary>
        protected void ChartMaxMinChartSize(object sender, EventArgs<bool> e)
        {
            // The sender must be the chart itself, and anything else is ignored. _maximizedChart
            // is updated before Maximize or Minimize runs, so HasMaximizedChart already gives the
            // new state there.
            var chart = sender as IChart;
            if (chart == null)
                return;
            if (e.Value)
            {
                _maximizedChart = chart;
                Maximize(chart, true);
            }
            else
            {
                _maximizedChart = null;
                Minimize(chart);
            }
        }

        protected void ChartHistoryRequestChanged(object sender, HistoryRequestChangedEventArgs e)
        {
            // A sender that is not an IChart is passed on as null.
            OnChartRequestChanged(sender as IChart, e.NewRequest);
        }

        private void ChartOnHistoryRequestChanged(object sender, HistoryRequestChangedEventArgs historyRequestChangedEventArgs)
        {
            var item = _charts.FirstOrDefault(c => c.Chart == sender);
            // Clearing the flag keeps ChartsLoaded false until this chart's new history arrives.
            if (item != null)
                item.Loaded = false;
            ChartHistoryRequestChanged(sender, historyRequestChangedEventArgs);
        }

        private MenuCommand CreateCommand(string caption)
        {
            return new MenuCommand(caption, LoadTemplateExecute);
        }

        private MenuCommand CreateRemoveCommand(string caption)
        {
            return new MenuCommand(caption, RemoveTemplateExecute);
        }

        internal sealed class ChartGroupToolStripMenuItem : ToolStripMenuItem
        {
            private readonly ToolStripItem _chartMenuItem;

            public Action<ChartGroupToolStripMenuItem> Initializer { get; set; }

            /// <summary>
            /// Initializer runs each time the drop-down opens, before it is shown, so the items can
            /// be rebuilt from the current state.
            /// </summary>
            protected override void OnDropDownShow(EventArgs e)
            {
                Initializer?.Invoke(this);
                base.OnDropDownShow(e);
            }
        }

        protected class ChartInGroup
        {
            public readonly IChart Chart;
            /// <summary>
            /// Starts as false. It is set when the chart's history loads and cleared when its
            /// request changes.
            /// </summary>
            public bool Loaded;

            public ChartInGroup(IChart chart)
            {
                Chart = chart;
            }
        }
    }
}
