using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Nevron.UI.WinForm.Docking;
using ValbeZa.EODScreener.InternalEod.PluginStates;
using ValbeZa.GuiManager.Properties;
using ValbeZa.GuiManager.StatusBar;
using ValbeZa.Helper;
using ValbeZa.Notes;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager
{
    /// <summary>
    /// The main window: the main menu, the document area of the workspace items and the status bar.
    /// Closing it raises GuiClosing and saves the workspace, which the next start restores.
    /// </summary>
    public class FrmMainHost : WorkspaceBaseForm, IHostManager
    {
        private const int WorkspaceVersion = 1;
        internal const string DefaultWorkspaceName = "Default";

        private readonly GuiManager _guiManager;
        private readonly ICore _core;
        private readonly MenuStrip _mainMenu;
        private readonly NDockManager _dockManager;
        private readonly AlroniaStatusBar _statusBar;
        private readonly MsgBoxService _msgBoxService;
        private int _batchOperations;

        public FrmMainHost(GuiManager guiManager, ICore core)
        {
            _guiManager = guiManager;
            _core = core;

            Text = core.Description;
            StartPosition = FormStartPosition.Manual;
            WorkspaceLocation = new Point(50, 50);
            WorkspaceSize = new Size(1024, 700);

            _dockManager = new NDockManager { Form = this };
            _dockManager.DocumentManager.DocumentAdded += (sender, e) =>
            {
                if (e.Document.Group.ContextMenuStrip != null)
                    return;
                e.Document.Group.ContextMenuStrip = new ContextMenuStrip();
                e.Document.Group.ContextMenuStrip.Items.AddRange(CreateTabMenuItems());
            };
            _mainMenu = CreateMainMenu();
            _statusBar = new AlroniaStatusBar(core);
            StatusBarManager = new StatusBarManager(_statusBar);
            _msgBoxService = new MsgBoxService(core, this);

            Controls.Add(_mainMenu);
            Controls.Add(_statusBar);
            MainMenuStrip = _mainMenu;
        }

        internal MenuStrip MainMenu
        {
            get { return _mainMenu; }
        }

        /// <summary>
        /// The tab strip that holds the main window's documents.
        /// </summary>
        internal System.Windows.Forms.Control TabStripControl
        {
            get { return _dockManager.DocumentManager.DocumentGroups.FirstOrDefault(); }
        }

        internal NDockManager DockManager
        {
            get { return _dockManager; }
        }

        internal AlroniaStatusBar StatusBar
        {
            get { return _statusBar; }
        }

        internal IStatusBarManager StatusBarManager { get; }

        /// <summary>
        /// The workspace file, in the Workspaces folder of the user directory.
        /// </summary>
        internal string WorkspacePath
        {
            get { return Path.Combine(_core.GetUserDirectory(), "Workspaces", DefaultWorkspaceName + GlobalConstants.WorkspaceExtension); }
        }

        /// <summary>
        /// Menu items of plug-ins that are not loaded stay out.
        /// </summary>
        private MenuStrip CreateMainMenu()
        {
            var menu = new MenuStrip { Dock = DockStyle.Top, LayoutStyle = ToolStripLayoutStyle.Flow };

            var file = new ToolStripMenuItem("&File");
            file.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_Login, null, (s, e) => ShowLoginWindow()) { Name = "Login" });
            if (_core.BackupManager != null)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_BackupMenuItem, null, (s, e) => _core.BackupManager.MakeBackup(BackupType.Data)));
            if (_core.LicenseValidator != null)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_InitMainMenu_Licensing, null, (s, e) => _core.LicenseValidator.ShowLicensesWindow()));
            if (_core.BrowserManager != null)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_TermsAndConditions, null, (s, e) => _guiManager.OpenTermsAndConditions()) { Name = "TermsAndConditions" });
            var notes = _core.Plugins.OfType<NotesManager>().FirstOrDefault();
            if (notes != null)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_Notes, null, (s, e) => AddControl((IControl)notes.Restore(new NotesWorkspaceItemState(), null), Resources.FrmMainHost_Notes, Resources.FrmMainHost_Notes)) { Name = "Notes" });
            if (notes != null && _core.InstrumentManager != null)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_InstrumentNotes, null, (s, e) => ShowInstrumentNotes(notes)) { Name = "InstrumentNotes" });
            var serverMessages = _core.Plugins.OfType<ValbeZa.Core.AlroniaMessagesViewer.Manager>().FirstOrDefault();
            if (serverMessages != null)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.Str_FrmMainHost_InitMainMenu_ServerMessages, Resources.Img_Message, (s, e) => AddControl((IControl)serverMessages.Restore(new ValbeZa.Core.AlroniaMessagesViewer.ServerMessagesViewerWorkspaceItemState(), null), Resources.Str_FrmMainHost_InitMainMenu_ServerMessages, Resources.Str_FrmMainHost_InitMainMenu_ServerMessages)) { Name = MainMenuItems.ServerMessagesViewer.ToString() });
            var correlation = _core.Plugins.OfType<CorrelationMatrix.Manager>().FirstOrDefault();
            if (correlation != null && _core.InstrumentManager != null)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.Str_CorrelationMatrix_Title, Resources.Img_CorrelationMatrix, (s, e) => AddControl((IControl)correlation.Restore(new CorrelationMatrix.CorrelationMatrixWorkspaceItemState(), null), Resources.Str_CorrelationMatrix_Title, Resources.FrmMain_CorrelationMatrix_Title)) { Name = MainMenuItems.CorrelationMatrix.ToString() });
            if (_core.RealtimeManager is ValbeZa.RealtimeManager.RealtimeManager realtime)
                file.DropDownItems.Add(new ToolStripMenuItem("Replay Data Manager", Resources.Img_RecordManager, (s, e) =>
                {
                    var recordManager = realtime.Restore(new ValbeZa.RealtimeManager.ReplayData.RecordingManagerGuiWorkspaceItemState(), null);
                    AddControl((IControl)recordManager, ((ICaptionProvider)recordManager).DefaultCaption, ((ICaptionProvider)recordManager).DefaultCaption);
                }) { Name = MainMenuItems.RecordManager.ToString() });
            if (_core.InstrumentManager != null)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_MarketsAndMappings, null, (s, e) => ShowInstrumentManager()) { Name = MainMenuItems.MenuInstrumentMarketsAndMappings.ToString() });
            if (_core.InstrumentManager is ValbeZa.InstrumentManager.InstrumentManager futures)
                file.DropDownItems.Add(new ToolStripMenuItem("Futures Expiration Calendar", null, (s, e) => ShowFuturesCalendar(futures)) { Name = MainMenuItems.FuturesCalendar.ToString() });
            if (_core.InstrumentManager != null && _core.ChartManager != null)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_InitToolbar_Single_Chart, Resources.CreateChart.ToBitmap(), (s, e) =>
                {
                    var instrument = _core.InstrumentManager.SelectInstrument();
                    if (instrument != null)
                        CreateChart(instrument);
                }) { Name = MainMenuItems.SingleChart.ToString() });
            if (_core.InstrumentManager != null && _core.ChartManager != null)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_InitToolbar_SingleChartGroup, null, (s, e) =>
                {
                    var instrument = _core.InstrumentManager.SelectInstrument();
                    if (instrument != null)
                        CreateSingleTabChartGroup(instrument);
                }) { Name = MainMenuItems.SingleChartGroup.ToString() });
            if (_core.InstrumentManager != null && _core.ChartManager != null)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_InitToolbar_List_ChartGroup, null, (s, e) =>
                {
                    var list = _core.InstrumentManager.SelectInstrumentList();
                    if (list != null)
                        _guiManager.CreateListChartGroup(list, _core.Settings?.LastChartGroupHistoryRequests);
                }) { Name = MainMenuItems.ListChartGroup.ToString() });
            if (_core.InstrumentManager != null && _core.ChartManager != null)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_InitToolbar_Tab_ChartGroup, null, (s, e) =>
                {
                    var list = _core.InstrumentManager.SelectInstrumentList();
                    if (list != null)
                        CreateTabChartGroup(list, _core.Settings?.LastChartGroupHistoryRequests);
                }) { Name = MainMenuItems.TabChartGroup.ToString() });
            if (_core.InstrumentManager != null && _core.ChartManager != null)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.Str_FrmMainHost_ChartGallery, null, (s, e) =>
                {
                    var list = _core.InstrumentManager.SelectInstrumentList();
                    if (list != null)
                        CreateChartGallery(list, _core.Settings?.LastChartGroupHistoryRequests?.FirstOrDefault());
                }) { Name = "ChartGallery" });
            if (_core.InstrumentManager != null && _core.ChartManager != null)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.Str_FrmMainHost_SingleChartGallery, null, (s, e) =>
                {
                    var instrument = _core.InstrumentManager.SelectInstrument();
                    if (instrument != null)
                        CreateSingleChartGallery(instrument, _core.Settings?.LastChartGroupHistoryRequests);
                }) { Name = MainMenuItems.GalleryChartGroupsSingle.ToString() });
            if (_core.WatchManager != null)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_InitToolbar_Watch, null, (s, e) => AddControl(_core.WatchManager.CreateWatchComponent(WatchComponentType.Basic, null), Resources.FrmMainHost_InitToolbar_Watch, Resources.FrmMainHost_InitToolbar_Watch)) { Name = "Watch" });
            if (_core.EODScreener is IPluginWorkspace screener)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.Str_FrmMainHost_FundamentalsClassic, null, (s, e) => screener.Restore(new EndOfDayScreenerWorkspaceItemState { IsPro = false }, null)) { Name = CommonUiComponentTypesIds.FundamentalsClassic });
            if (_core.EODScreener is IPluginWorkspace proScreener)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.Str_FrmMainHost_FundamentalsProfessional, null, (s, e) => proScreener.Restore(new EndOfDayScreenerWorkspaceItemState { IsPro = true }, null)) { Name = CommonUiComponentTypesIds.FundamentalsProfessional });
            if (_core.EODScreener is IPluginWorkspace finViz)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.Str_FrmMainHost_FinVizScreener, null, (s, e) => finViz.Restore(new ValbeZa.EODScreener.FV.PluginStates.FinVizScreenerWorkspaceItemState(), null)) { Name = "FinVizScreener" });
            var domManager = _core.Plugins.OfType<IDOMManager>().FirstOrDefault();
            if (domManager != null && _core.InstrumentManager != null)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_DOM, null, (s, e) => ShowDom(domManager)) { Name = "DOM" });
            if (domManager != null && _core.InstrumentManager != null)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_TimesAndSales, null, (s, e) => ShowTimesAndSales(domManager)) { Name = MainMenuItems.MenuTimesAndSales.ToString() });
            if (_core.HistoryManager != null)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_StopHistoryLoading, null, (s, e) => _core.HistoryManager.StopAllAsyncGet()) { Name = MainMenuItems.StopHistoryLoading.ToString(), ToolTipText = Resources.FrmMainHost_StopLoadingHistory_Tooltip });
            if (_core.RealtimeManager != null)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.Str_FrmMainHost_ReloadConnected, null, (s, e) => ReloadConnected()) { Name = MainMenuItems.ReloadConnectedDatafeedsData.ToString() });
            if (file.DropDownItems.Count > 0)
                file.DropDownItems.Add(new ToolStripSeparator());
            file.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_msg12, null, (s, e) => Close()) { ToolTipText = Resources.FrmMainHost_msg13 });
            menu.Items.Add(file);

            var window = new ToolStripMenuItem("&Window");
            window.DropDownItems.AddRange(CreateTabMenuItems());
            window.DropDownOpening += (s, e) =>
            {
                foreach (ToolStripItem item in window.DropDownItems)
                    item.Enabled = _dockManager.DocumentManager.ActiveDocument != null;
            };
            menu.Items.Add(window);
            if (_core.TradingManager != null)
                menu.Items.Add(TradingMenu.Create(_core));
            if (_core.ApiManager?.SciptManager != null)
                menu.Items.Add(ScriptingMenu.Create(_core));
            if (_core.zalveTroManager != null || _core.ZendaRiaManager != null)
            {
                var yard = new ToolStripMenuItem(Resources.Str_ZendaRia);
                if (_core.ZendaRiaManager != null)
                    yard.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_StConnectDisconnect, Resources.Img_SocialTrading, (s, e) => _core.ZendaRiaManager.ForceUserToSignIn()) { Name = MainMenuItems.SocialTradingConnectDisconnect.ToString() });
                if (_core.zalveTroManager != null)
                    yard.DropDownItems.Add(new ToolStripMenuItem(Resources.Str_ZendaRia_Shop, Resources.Img_Shop, (s, e) => ShowShop()) { Name = MainMenuItems.Shop.ToString() });
                if (_core.ZendaRiaManager != null)
                    yard.DropDownItems.Add(new ToolStripMenuItem(Resources.Str_ZendaRia_Chat, null, (s, e) => AddControl((IControl)((IPluginWorkspace)_core.ZendaRiaManager).Restore(new ValbeZa.ZendaRia.Controls.Chat.ZendaRiaChatsWorkspaceState(), null), Resources.Str_ZendaRia_Chat, Resources.Str_ZendaRia_Chat)) { Name = MainMenuItems.ZendaRiaChat.ToString() });
                if (_core.ZendaRiaManager != null)
                    yard.DropDownItems.Add(new ToolStripMenuItem(Resources.Str_ZendaRia_Settings, null, (s, e) => ShowZendaRiaSettings()) { Name = MainMenuItems.ZendaRiaSettings.ToString() });
                menu.Items.Add(yard);
            }

            return menu;
        }

        /// <summary>
        /// Opens the instrument manager's window (instruments, lists, import).
        /// </summary>
        private void ShowInstrumentManager()
        {
            var escort = _core.InstrumentManager.CreateInstrumentListEscort(false);
            _guiManager.CreateWindow(escort, CommonUiComponentTypesIds.InstrumentMarketsAndMappings, new CreateWindowSettings(), this)?.Show();
        }

        /// <summary>
        /// Opens the futures expiration calendar on a future the user picks.
        /// </summary>
        private void ShowFuturesCalendar(ValbeZa.InstrumentManager.InstrumentManager instrumentManager)
        {
            IControl calendar;
            try
            {
                calendar = instrumentManager.CreateFuturesExpirationCalendar();
            }
            catch (InvalidOperationException exception)
            {
                System.Windows.Forms.MessageBox.Show(this, exception.Message, "Futures Expiration Calendar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            var future = instrumentManager.SelectInstrument();
            AddControl(calendar, "Futures Expiration Calendar", future?.Symbol ?? "Futures Expiration Calendar");
            if (future != null)
                BeginInvoke(new MethodInvoker(() => instrumentManager.SelectInstrument(future)));
        }

        /// <summary>
        /// Opens the shop of the zalveTro plug-in in a document.
        /// </summary>
        private void ShowShop()
        {
            AddControl((IControl)_core.zalveTroManager.GetShopControl(), Resources.Str_ZendaRia_Shop, Resources.Str_ZendaRia_Shop);
        }

        /// <summary>
        /// Opens the community's settings page in a dialog; OK saves it.
        /// </summary>
        private void ShowZendaRiaSettings()
        {
            using (var page = new ValbeZa.ZendaRia.Controls.Settings.CtlZendaRiaSettings(_core.ZendaRiaManager) { Dock = DockStyle.Fill })
            using (var dialog = new Form { Text = Resources.Str_ZendaRia + " - " + Resources.Str_ZendaRia_Settings, Size = new Size(460, 620), StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false })
            {
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                buttons.Controls.AddRange(new Control[] { cancel, ok });
                dialog.Controls.Add(page);
                dialog.Controls.Add(buttons);
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    page.SaveSettings();
            }
        }

        /// <summary>
        /// Opens the DOM ladder of an instrument the user picks.
        /// </summary>
        private void ShowDom(IDOMManager domManager)
        {
            var instrument = _core.InstrumentManager.SelectInstrument();
            if (instrument == null)
                return;
            var pad = domManager.CreateTradingPad(Guid.NewGuid(), null, null);
            pad.SetParameters(null, instrument, null);
            AddControl(pad, Resources.FrmMainHost_DOM, instrument.Symbol);
        }

        /// <summary>
        /// Opens the time and sales of an instrument the user picks.
        /// </summary>
        private void ShowTimesAndSales(IDOMManager domManager)
        {
            var instrument = _core.InstrumentManager.SelectInstrument();
            if (instrument == null)
                return;
            var timeSales = domManager.CreateTimeSalesControl();
            timeSales.Instrument = instrument;
            AddControl(timeSales, Resources.FrmMainHost_TimesAndSales, instrument.Symbol);
        }

        /// <summary>
        /// Loads the connected datafeeds' data again (their instruments' history and quotes); without a
        /// connected datafeed it says so.
        /// </summary>
        private void ReloadConnected()
        {
            if (!_core.RealtimeManager.IsAnyConnectionExists())
            {
                MsgBox.ShowMessage(this, Resources.Str_FrmMainHost_ReloadConnected_NotConnected, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            _core.RealtimeManager.ReloadConnected(ReloadReason.ManualReload);
            MsgBox.ShowMessage(this, Resources.Str_FrmMainHost_ReloadConnected_Confirmation, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Opens the notes of an instrument the user picks.
        /// </summary>
        private void ShowInstrumentNotes(NotesManager notes)
        {
            var instrument = _core.InstrumentManager.SelectInstrument();
            if (instrument != null)
                AddControl((IControl)notes.Restore(new NotesWorkspaceItemState { Instrument = instrument }, null), Resources.FrmMainHost_InstrumentNotes, instrument.Symbol);
        }

        /// <summary>
        /// Hot keys act on the chart in front: its chart group's keys, then the trading manager's
        /// hot keys on the chart's instrument.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // A chart group's document holds its charts: the visible one is the chart in front.
            var client = _dockManager.DocumentManager.ActiveDocument?.Client;
            var chart = client as IChart ?? (client as IChartGroup)?.Charts.FirstOrDefault(c => (c as Control)?.Visible == true);
            if (chart?.ChartGroup != null && chart.ChartGroup.ProcessHotKey(keyData, chart))
                return true;
            try
            {
                if (chart?.Instrument != null && _core.TradingManager != null && _core.TradingManager.ProcessTradingKeys(keyData, chart.Instrument, _core.TimeFrame))
                    return true;
            }
            catch (InvalidOperationException exception)
            {
                // A hot key's action the edition refuses: the refusal is shown, as the Trading menu shows it.
                _core.Log?.InfoException("GuiManager", exception);
                System.Windows.Forms.MessageBox.Show(this, exception.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region IHostManager

        public bool IsTerminating { get; private set; }

        public IMsgBoxService MsgBox
        {
            get { return _msgBoxService; }
        }

        public IEnumerable<Control> RootControls
        {
            get { return Controls.Cast<Control>(); }
        }

        public IControlHost ControlHost { get; set; }

        public IEnumerable<IWorkspaceItem> SubItems
        {
            get { return _dockManager.DocumentManager.Documents.Select(d => d.Client).OfType<IWorkspaceItem>(); }
        }

        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            return MainHostHelper.SaveMainWindowItems<MainHostWorkspaceState>(this, _dockManager, states, _core);
        }

        public IWindowControlHost CreateWindow(IControl control, string name)
        {
            return _guiManager.CreateWindow(control, name, null);
        }

        public IWindowControlHost CreateWindow(IControl control, string name, CreateWindowSettings settings)
        {
            return _guiManager.CreateWindow(control, name, settings);
        }

        public void CloseAllWorkspaceItems()
        {
            MainHostHelper.CloseAllWorkspaceItems(_core, _dockManager);
        }

        /// <summary>
        /// Opens a chart of the instrument; the chart manager puts it in a document of its own.
        /// </summary>
        public IChart CreateChart(Instrument instrument)
        {
            return _core.ChartManager.CreateChart(new DatafeedHistoryRequest(instrument, Plugins.TimeFrame.Day1, 300));
        }

        /// <summary>
        /// Opens the single chart group of the instrument (a tab chart group of one instrument with a
        /// day chart) in a document of its own.
        /// </summary>
        public IChartGroup CreateSingleTabChartGroup(Instrument instrument)
        {
            var group = new ChartGroups.TCG.TabChartGroup(_core, false, true, new[] { instrument }, null);
            AddControl(group, instrument.ToString(), Resources.Str_FrmMainHost_CreateSingleChartGroup_WndTitle);
            return group;
        }

        /// <summary>
        /// Opens the tab chart group of an instruments list: a tab for each instrument with a chart for
        /// each request's time frame (a day chart without requests); the first tab loads at once, the
        /// others when they are first selected.
        /// </summary>
        internal ITabChartGroup CreateTabChartGroup(IInstrumentsList instrumentsList, IEnumerable<DatafeedHistoryRequest> requests)
        {
            var group = new ChartGroups.TCG.TabChartGroup(_core, false, false, instrumentsList.OfType<Instrument>(), requests);
            AddControl(group, instrumentsList.Name, Resources.Str_FrmMainHost_CreateTabChartGroup_WndTitle);
            return group;
        }

        /// <summary>
        /// Opens the chart gallery of an instruments list: a chart of each instrument side by side, all
        /// in the time frame of the request (a day chart of 300 bars without one).
        /// </summary>
        internal IGalleryChartGroup CreateChartGallery(IInstrumentsList instrumentsList, DatafeedHistoryRequest request)
        {
            var requests = instrumentsList.OfType<Instrument>().Select(i => new DatafeedHistoryRequest(i, request?.TimeFrame ?? Plugins.TimeFrame.Day1, request?.BarsCount ?? 300));
            var group = new ChartGroups.Gallery.GalleryChartGroup(_core, GalleryChartGroupMode.Default, requests, null, null);
            AddControl(group, instrumentsList.Name, Resources.Str_FrmMainHost_CreateChartGallery_WndTitle);
            return group;
        }

        /// <summary>
        /// Opens the single chart gallery of an instrument: a chart of it side by side for each request's
        /// time frame (a day and a week chart of 300 bars without requests); the charts follow the
        /// instrument of the chart whose instrument changes.
        /// </summary>
        internal IGalleryChartGroup CreateSingleChartGallery(Instrument instrument, IEnumerable<DatafeedHistoryRequest> requests)
        {
            var frames = requests != null && requests.Any()
                ? requests.Select(r => new DatafeedHistoryRequest(instrument, r.TimeFrame, r.BarsCount))
                : new[] { new DatafeedHistoryRequest(instrument, Plugins.TimeFrame.Day1, 300), new DatafeedHistoryRequest(instrument, Plugins.TimeFrame.Week1, 300) };
            var group = new ChartGroups.Gallery.GalleryChartGroup(_core, GalleryChartGroupMode.SingleInstrument, frames.ToList(), null, null);
            AddControl(group, instrument.ToString(), Resources.Str_FrmMainHost_CreateSingleChartGallery_WndTitle);
            return group;
        }

        public IControlHost AddControl(IControl control, string name, string description)
        {
            var document = new NUIDocument(name, (Control)control) { Key = name, ToolTipText = description };
            _dockManager.DocumentManager.AddDocument(document);
            var host = new AlroniaNuiDocumentWrapper(document, _dockManager);
            control.ControlHost = host;
            return host;
        }

        /// <summary>
        /// Takes the control out of its document, leaving the control as it is, for a chart group
        /// that places the charts the chart manager opens.
        /// </summary>
        internal void ReleaseControl(IControl control)
        {
            var document = _dockManager.DocumentManager.Documents.FirstOrDefault(d => d.Client == control);
            if (document == null)
                return;
            document.Client = null;
            _dockManager.DocumentManager.RemoveDocument(document);
            document.Dispose();
        }

        public IControlHost AddControl(IControl control, string name, string description, int imageIndex)
        {
            return AddControl(control, name, description);
        }

        /// <summary>
        /// Moves the control out of its document into a window of its own.
        /// </summary>
        public void DetachControl(IControl control, Size windowSize)
        {
            var document = _dockManager.DocumentManager.Documents.FirstOrDefault(d => d.Client == control);
            if (document == null)
                return;

            var name = document.Text;
            document.Client = null;
            _dockManager.DocumentManager.RemoveDocument(document);
            // A workspace item floats out in a documents window, which attaches it back.
            if (control is IWorkspaceItem item)
            {
                var documents = new FrmFreeFlyingDocuments(this, _core) { Size = windowSize, StartPosition = FormStartPosition.WindowsDefaultLocation };
                item.ControlHost = new FrmFreeFlyingDocumentsHost(documents, item, null) { Text = name };
                documents.AttachItem(item, name, document.ToolTipText, 0);
                StateManager.AddState(documents);
                documents.Show();
                return;
            }
            var window = CreateWindow(control, name, new CreateWindowSettings { IsMainWindowOwner = false, WindowTitle = name });
            window.Size = windowSize;
            window.Show();
        }

        /// <summary>
        /// The item leaves its documents window.
        /// </summary>
        internal void RemoveFreeFlyingDocumentsFromMainHost(IWorkspaceItem item)
        {
            item.ControlHost = null;
        }

        /// <summary>
        /// Puts a floating document back in a document of the main window; its documents window closes with its
        /// last document.
        /// </summary>
        internal void AttachToWorkspace(System.Windows.Forms.Control control, bool activate)
        {
            var window = control.FindForm() as FrmFreeFlyingDocuments;
            var name = (control.Parent as TabPage)?.Text ?? control.Text;
            // A document the window's Minimize hid shows again in the main window.
            control.Show();
            AddControl((IControl)control, name, name);
            if (activate)
                _dockManager.DocumentManager.ActiveDocument = _dockManager.DocumentManager.Documents.FirstOrDefault(d => d.Client == control);
            if (window != null && !window.SubItems.Any())
            {
                window.IsManualControlClosing = true;
                window.BeginInvoke(new MethodInvoker(window.Close));
            }
        }

        public void ShowWarning(string message)
        {
            MsgBox.ShowMessage(this, message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public string CreateWndTitle(string subTitle)
        {
            return string.IsNullOrEmpty(subTitle) ? _core.Description : _core.Description + " - " + subTitle;
        }

        public string CreateWindowCaption(string extension = "")
        {
            return CreateWndTitle(GetActiveDocumentName()) + extension;
        }

        /// <summary>
        /// The active document's tab and the window caption follow its control's text.
        /// </summary>
        public void UpdateActiveDocument()
        {
            var document = _dockManager.DocumentManager.ActiveDocument;
            if (document != null && document.Client != null && !string.IsNullOrEmpty(document.Client.Text))
                document.Text = document.Client.Text;
            Text = CreateWindowCaption();
        }

        public string GetActiveDocumentName()
        {
            var document = _dockManager.DocumentManager.ActiveDocument;
            return document == null ? null : document.Text;
        }

        public void BeginBatchOperation()
        {
            if (_batchOperations++ == 0)
                SuspendLayout();
        }

        public void EndBatchOperation()
        {
            if (--_batchOperations == 0)
                ResumeLayout(true);
        }

        public void LoadWorkspace(WorkspaceInfo workspace = null, bool ignoreCurrent = false, bool force = false)
        {
            if (!ignoreCurrent)
                SaveWorkspace();
            CloseAllWorkspaceItems();
            RestoreWorkspace();
        }

        public void SetStyle(GuiStyles guiStyle)
        {
            _guiManager.SetStyle(guiStyle);
        }

        public bool SetSkin(string skinPath)
        {
            return _guiManager.SetSkin(skinPath);
        }

        #endregion

        /// <summary>
        /// Rename, close and detach of the active workspace tab: the Window menu and each tab's
        /// context menu.
        /// </summary>
        private ToolStripItem[] CreateTabMenuItems()
        {
            return new ToolStripItem[]
            {
                new ToolStripMenuItem(Resources.FrmMainHost_RenameToolStripMenuItemClick_Rename_tab, null, (s, e) =>
                    MainHostHelper.ShowTabRenameDialog(_dockManager, CreateWindow, Resources.FrmMainHost_RenameToolStripMenuItemClick_Rename_tab)) { Name = "RenameTab" },
                new ToolStripMenuItem(Resources.Str_WorkspaceItemsContainerContextMenu_Detach, null, (s, e) =>
                    DetachControl((IControl)_dockManager.ActiveContent, _dockManager.ActiveContent.Size)) { Name = "DetachTab" },
                new ToolStripMenuItem(Resources.Str_WorkspaceItemsContainerContextMenu_Close, null, (s, e) =>
                    MainHostHelper.CloseActiveTab(_dockManager)) { Name = "CloseTab" }
            };
        }

        /// <summary>
        /// The login window: the user's activation key, checked by the core's licence step.
        /// </summary>
        internal void ShowLoginWindow()
        {
            using (var window = CreateWindow(new CtlValbeZaLogin(_core, true), Resources.FrmMainHost_Login))
                window.ShowModal();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.Cancel)
                return;

            if (!_guiManager.RaiseGuiClosing())
            {
                e.Cancel = true;
                return;
            }
            ValbeZa.Controls.__Resources.__Events_Global.PersistItemsOnExit.RaiseValbeZaProcessClosing(e);
            if (e.Cancel)
                return;

            IsTerminating = true;
            // The windows the main window owns (plug-ins' windows, notifications) close with it.
            foreach (var owned in OwnedForms)
                owned.Close();
            foreach (var documents in StateManager.Windows)
            {
                documents.IsManualControlClosing = true;
                documents.Close();
            }

            try
            {
                SaveWorkspace();
            }
            catch (Exception exception)
            {
                _core.Log?.InfoException("GuiManager", exception);
            }
        }

        /// <summary>
        /// Writes the main window and the plug-ins' states to the workspace file.
        /// </summary>
        internal void SaveWorkspace()
        {
            var guiStates = new Dictionary<IWorkspaceItem, WorkspaceItemState>();
            var workspace = new Workspace
            {
                Version = WorkspaceVersion,
                GuiItem = MainHostHelper.SaveMainWindowItems<MainHostWorkspaceState>(this, _dockManager, guiStates, _core),
                PluginItems = _core.Plugins.OfType<IPluginWorkspace>()
                                   .Select(p => p.SavePluginWorkspaceState(guiStates))
                                   .Where(state => state != null)
                                   .ToList()
            };

            Directory.CreateDirectory(Path.GetDirectoryName(WorkspacePath));
            using (var writer = XmlWriter.Create(WorkspacePath, new XmlWriterSettings { Indent = true }))
                CreateSerializer(workspace.PluginItems.Select(state => state.GetType())).Serialize(writer, workspace);
        }

        /// <summary>
        /// Restores the workspace saved last; a file that can't be read is reported and the default
        /// (empty) workspace is used.
        /// </summary>
        internal void RestoreWorkspace()
        {
            if (!File.Exists(WorkspacePath))
                return;

            Workspace workspace;
            try
            {
                using (var reader = XmlReader.Create(WorkspacePath))
                    workspace = (Workspace)CreateSerializer(Enumerable.Empty<Type>()).Deserialize(reader);
            }
            catch (Exception exception)
            {
                _core.Log?.InfoException("GuiManager", exception);
                if (!_core.CommandLineArgs.NoErrors &&
                    System.Windows.Forms.MessageBox.Show(Resources.FrmMainHost_msg44, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    throw new CloseApplicationException(Resources.FrmMainHost_msg44);
                return;
            }

            var states = new Dictionary<int, IWorkspaceItem>();
            MainHostHelper.RestoreMainWindow(_core, this, _dockManager, workspace.GuiItem, states);

            foreach (var state in workspace.PluginItems ?? new List<BaseWorkspaceItemState>())
                (_core.GetPluginById(state.PluginId) as IPluginWorkspace)?.RestorePluginState(state, states);
        }

        internal static XmlSerializer CreateSerializer(IEnumerable<Type> stateTypes)
        {
            var types = new[] { typeof(MainHostWorkspaceState) }
                .Concat(BaseWorkspaceItemState.RegisteredTypes ?? new Type[0])
                .Concat(stateTypes)
                .Distinct()
                .ToArray();

            return new XmlSerializer(typeof(Workspace), types);
        }
    }
}
