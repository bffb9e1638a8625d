using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.GuiManager.Properties;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager.ChartGroups.LCG
{
    /// <summary>
    /// The list chart group: a watch of an instruments list on the left and the charts of the
    /// instrument selected in it on the right, one chart for each history request (time frame) the
    /// group is created with.
    /// </summary>
    internal sealed class ListChartGroup : AlroniaBaseUserControl, IListChartGroup, IWorkspaceItem, ITemplatable
    {
        private readonly ICore _core;
        private readonly SplitContainer _split;
        private readonly ListOfCharts _listOfCharts;
        private readonly IWatchComponent _watch;
        private readonly string _originalName;
        private readonly Dictionary<string, ValmeTorActivationMode> _strategyActivationModes = new Dictionary<string, ValmeTorActivationMode>();
        private IInstrument _instrument;
        private bool _watchFollowed;

        /// <summary>
        /// A watch restored with the workspace is given in <paramref name="watch"/>; the group then
        /// shows the instrument of its first request.
        /// </summary>
        public ListChartGroup(ICore core, IInstrumentsList instrumentsList, IEnumerable<DatafeedHistoryRequest> dfRequests, string templateName, IWatchComponent watch = null)
        {
            _core = core;
            _originalName = instrumentsList?.Name;
            Text = _originalName;
            _split = new SplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel1 };
            // Once the group has its size in the document, the watch takes a third of it.
            EventHandler placeSplitter = null;
            placeSplitter = (s, e) =>
            {
                if (_split.Width < 300)
                    return;
                _split.SizeChanged -= placeSplitter;
                _split.SplitterDistance = _split.Width / 3;
            };
            _split.SizeChanged += placeSplitter;
            _listOfCharts = new ListOfCharts(core, this) { Dock = DockStyle.Fill };
            _listOfCharts.ChartRequestChanged += (s, e) => ChartRequestChanged?.Invoke(this, e);
            _listOfCharts.HandleTemplateClicks(this);
            _split.Panel2.Controls.Add(_listOfCharts);
            Controls.Add(_split);

            var instruments = instrumentsList?.ToList() ?? watch?.Instruments.ToList() ?? new List<Instrument>();
            _watch = watch ?? core.WatchManager?.CreateWatchComponent(WatchComponentType.Basic, null);
            if (_watch != null)
            {
                _watch.ListChartGroup = this;
                _watch.Dock = DockStyle.Fill;
                if (watch == null)
                    foreach (var instrument in instruments)
                        _watch.Subscribe(instrument);
                _split.Panel1.Controls.Add((Control)_watch);
            }
            else
                _split.Panel1Collapsed = true;

            _instrument = (watch == null ? null : dfRequests?.FirstOrDefault()?.Instrument) ?? instruments.FirstOrDefault();
            if (_watch != null && _instrument != null)
                _watch.SelectedInstrument = _instrument;
            var template = templateName == null ? null : core.TemplateManager?.LoadTemplate(TemplateCategory, templateName);
            var requests = dfRequests?.ToList() ?? new List<DatafeedHistoryRequest>();
            if (requests.Count == 0 && _instrument != null)
            {
                requests.Add(new DatafeedHistoryRequest(_instrument as Instrument, TimeFrame.Day1, 300));
                requests.Add(new DatafeedHistoryRequest(_instrument as Instrument, TimeFrame.Week1, 300));
            }
            foreach (var request in requests)
                _listOfCharts.AddChart(new ChartItem(new DatafeedHistoryRequest(_instrument as Instrument ?? request.Instrument, request.TimeFrame, request.BarsCount)));
            if (template != null)
                ApplyTemplate(template);
        }

        /// <summary>
        /// Once the group is on the screen, the watch shows the group's instrument selected (its grid
        /// selects its first row when it is shown) and from then on a selection in the watch moves
        /// the charts to its instrument.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (_watch == null)
                return;
            BeginInvoke(new Action(() =>
            {
                if (_watchFollowed || IsDisposed)
                    return;
                _watchFollowed = true;
                if (_instrument != null)
                    _watch.SelectedInstrument = _instrument;
                _watch.SelectedInstrumentChanged += (s, args) =>
                {
                    if (args.Instrument != null && !Equals(args.Instrument, _instrument))
                        SetInstrument(args.Instrument, (IControl)_watch);
                };
            }));
        }

        #region IChartGroup

        public bool HasTabForSyncTemplate => false;

        public IEnumerable<IChart> Charts => _listOfCharts.Charts;

        public string TemplateCategory => CommonTemplateCategories.ListChartGroup;

        public string SelectedTemplateName => null;

        public ChartMode ChartsMode
        {
            get { return _listOfCharts.ChartsMode; }
            set { _listOfCharts.ChartsMode = value; }
        }

        public bool IsGalleryMode => false;

        public ToolStripMenuItem CreateChartGroupMenuItem(IChart chart) => _listOfCharts.CreateChartGroupMenuItem(chart);

        public ToolStripMenuItem CreateChartTemplateSyncMenuItem(IChart chart) => _listOfCharts.GetChartTemplateSyncMenuItem(chart);

        public void RemoveChartTemplateSyncMenuItem(IChart chart) => _listOfCharts.ReleaseChartTemplateSyncMenuItem(chart);

        public void ReleaseChartGroupMenuItem(ToolStripMenuItem menuItem) => _listOfCharts.ReleaseChartGroupMenuItem(menuItem);

        public object CreateChartGroupToolbarItem(IChart chart, object command = null) => _listOfCharts.CreateChartGroupToolItem(chart, command ?? new NCommand());

        public void ReleaseChartGroupMenuItem(object command) => _listOfCharts.ReleaseChartGroupToolItem(command as NCommand);

        public void ApplyChartsTemplate(TemplateItem template, IChart initiator)
        {
            foreach (var chart in Charts.Where(c => c != initiator))
                chart.ApplyTemplate(template);
        }

        public void ApplyChartsTemplatePart(TemplateItem template, ChartTemplatePart templatePart, IChart initiator)
        {
            ApplyChartsTemplate(template, initiator);
        }

        public void Print()
        {
            using (var image = _listOfCharts.DrawToBitmap())
            using (var printer = new SingleImagePrinter())
                if (printer.ShowPrintDialog() == DialogResult.OK)
                    printer.Print(image);
        }

        public Image Draw2Image(bool chartOnly, bool drawWatermark)
        {
            return chartOnly ? _listOfCharts.DrawToBitmap() : DrawGroupToBitmap();
        }

        private Bitmap DrawGroupToBitmap()
        {
            var bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
            return bitmap;
        }

        public bool CanActivate(IControl control) => control is IChart chart && Charts.Contains(chart);

        public void Activate(IControl control)
        {
            ControlHost?.Activate();
            control?.Focus();
        }

        /// <summary>
        /// Ctrl with + or - steps the time frames of the group's charts, F5 reloads the chart.
        /// </summary>
        public bool ProcessHotKey(Keys keyData, IChart chart) => _listOfCharts.ProcessHotKey(keyData, chart);

        #endregion

        #region IMultipleChartGroup, IListChartGroup

        public event EventHandler<EventArgs<IChart, DatafeedHistoryRequest>> ChartRequestChanged;

        public IInstrument Instrument => _instrument;

        public IWatchComponent Watch => _watch;

        /// <summary>
        /// The watch's selection follows an instrument set from elsewhere.
        /// </summary>
        public void SetInstrument(IInstrument instrument, IControl initiator)
        {
            _instrument = instrument;
            _listOfCharts.SetInstrument(instrument as Instrument, initiator);
            if (_watch != null && initiator != _watch && instrument != null)
                _watch.SelectedInstrument = instrument;
        }

        public ValmeTorActivationMode GetStrategyActivationMode(string strategyName)
        {
            ValmeTorActivationMode mode;
            return _strategyActivationModes.TryGetValue(strategyName, out mode) ? mode : ValmeTorActivationMode.Chart;
        }

        public void SetStrategyActivationMode(string strategyName, ValmeTorActivationMode mode)
        {
            _strategyActivationModes[strategyName] = mode;
        }

        public ToolStripMenuItem CreateSaveImageMenuItem()
        {
            return new ToolStripMenuItem(Resources.ListOfCharts_Save_as_Image, null, (s, e) => SaveImage());
        }

        public void ReleaseSaveImageMenuItem(ToolStripMenuItem menuItem) => menuItem?.Dispose();

        public object CreateSaveImageToolbarItem() => CreateCommand(Resources.ListOfCharts_Save_as_Image, SaveImage);

        public void ReleaseSaveImageMenuItem(object toolbarItem) => (toolbarItem as IDisposable)?.Dispose();

        public ToolStripMenuItem CreateMarkItemMenuItem()
        {
            return new ToolStripMenuItem(Resources.GuiManager_KeyAction_Mark_Item, null, (s, e) => _watch?.MarkItem(true));
        }

        public void ReleaseMarkItemMenuItem(ToolStripMenuItem menuItem) => menuItem?.Dispose();

        public ToolStripMenuItem CreateResetMarkedItemMenuItem()
        {
            return new ToolStripMenuItem(Resources.GuiManager_KeyAction_ResetMarkedItem, null, (s, e) => _watch?.ResetMarkedItem());
        }

        public void ReleaseResetMarkedItemMenuItem(ToolStripMenuItem menuItem) => menuItem?.Dispose();

        public object CreateMarkItemToolbarItem() => CreateCommand(Resources.GuiManager_KeyAction_Mark_Item, () => _watch?.MarkItem(false));

        public void ReleaseMarkItemMenuItem(object toolbarItem) => (toolbarItem as IDisposable)?.Dispose();

        public object CreateResetMarkedItemToolbarItem() => CreateCommand(Resources.GuiManager_KeyAction_ResetMarkedItem, () => _watch?.ResetMarkedItem());

        public void ReleaseResetMarkedItemMenuItem(object toolbarItem) => (toolbarItem as IDisposable)?.Dispose();

        /// <summary>
        /// Hides the watch so that the charts take the whole group, or shows it again.
        /// </summary>
        public object CreateMaximizeListToolbarItem() => CreateCommand(Resources.GuiManager_KeyAction_MaximizeMinimize, () => _split.Panel1Collapsed = !_split.Panel1Collapsed || _watch == null);

        public void ReleaseMaximizeListMenuItem(object toolbarItem) => (toolbarItem as IDisposable)?.Dispose();

        public bool IsTabNameOriginal() => ControlHost == null || ControlHost.Text == _originalName;

        private static NCommand CreateCommand(string text, Action action)
        {
            var command = new NCommand(text);
            command.Click += (s, e) => action();
            return command;
        }

        private void SaveImage()
        {
            using (var dialog = new SaveFileDialog { Filter = "PNG|*.png", FileName = Text + ".png" })
            using (var image = DrawGroupToBitmap())
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    image.Save(dialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
        }

        #endregion

        #region IWorkspaceItem

        internal void RestoreLayout(ListOfChartsWorkspaceItemState state) => _listOfCharts.RestoreLayout(state);

        public IEnumerable<IWorkspaceItem> SubItems => _listOfCharts.SubItems;

        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            return new ListChartGroupWorkspaceItemState
            {
                SubStates = _watch == null ? new List<WorkspaceItemState>() : new List<WorkspaceItemState> { _watch.Save(states) },
                Panel1WidthRatio = _split.Width == 0 ? 0 : _split.SplitterDistance / (double)_split.Width,
                AnalyzerState = _split.Panel1Collapsed ? ListChartGroupWorkspaceItemState.AnalyzerViewState.Collapsed : ListChartGroupWorkspaceItemState.AnalyzerViewState.Visible,
                ListOfChartsState = _listOfCharts.Save(states)
            };
        }

        #endregion

        /// <summary>
        /// The group's charts take the template's charts in the selected instrument, and the watch its width.
        /// </summary>
        public void ApplyTemplate(TemplateItem template)
        {
            var groupTemplate = template as ListChartGroupTemplateItem;
            if (groupTemplate == null)
                return;
            _listOfCharts.ApplyTemplate(groupTemplate.ListOfChartTemplate, _instrument as Instrument, null);
            if (groupTemplate.MainSplitterDistanseRatio > 0 && _split.Width > 0)
                _split.SplitterDistance = (int)(_split.Width * groupTemplate.MainSplitterDistanseRatio);
        }

        public TemplateItem GetTemplate()
        {
            return new ListChartGroupTemplateItem
            {
                ListOfChartTemplate = _listOfCharts.GetTemplate(),
                MainSplitterDistanseRatio = _split.Width == 0 ? 0 : _split.SplitterDistance / (double)_split.Width
            };
        }

        public override void OnClosed()
        {
            _listOfCharts.OnClosed();
            base.OnClosed();
        }
    }
}
