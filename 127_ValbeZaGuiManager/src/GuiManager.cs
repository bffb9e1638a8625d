using ValbeZa.Plugins.Features;
using System.Collections.Generic;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;
using ValbeZa.Plugins.Xml.Alerts;
using ValbeZa.Helper.Email;
using System.Linq;
using ValbeZa.Helper;
using System;
using System.ComponentModel;
using System.Drawing;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

#pragma warning disable 1591
#pragma warning disable 419

namespace ValbeZa.GuiManager
{
    public class GuiManager : PluginBaseImpl, IGuiManager
    {
        /// <summary>
        /// The the plugins unique identifier. This shall be generated once and then never changed.
        /// </summary>
        public static readonly Guid PluginId = new Guid("0D9D48D5-5D7D-430c-B2DA-0600E72135FE");

        /// <summary>
        /// Static and null until something assigns it. Readers of Current must handle null.
        /// </summary>
        private static GuiManager _current;

        private FrmMainHost _frmMainHost;
        private WorkspaceManager _workspaceManager;
        /// <summary>
        /// Readonly, so the list instance stays the same for the life of the manager; only its
        /// contents can change.
        /// </summary>
        private readonly List<SnapshotMaker> _snapshotMakers = new List<SnapshotMaker>();
        private readonly Lazy<ITrayNotificationsManager> _trayNotificationsManager;
        private readonly Lazy<IEmailAdvSender> _emailAdvSender;

        /// <summary>
        /// Despite the name this is a Queue, so contexts come out first in, first out, in the order
        /// they were added.
        /// </summary>
        private readonly Queue<BeginInvokeContext> _beginInvokeStack = new Queue<BeginInvokeContext>();

        private int _chartGroupCategory;
        private int _nonSafeExecutions;


        private EventHandler<CancelEventArgs> _guiLoading;
        private EventHandler _guiLoaded;
        private EventHandler<ClosingEventArgs> _guiClosing;
        private EventHandler<SessionSwitchEventArgs> _sessionSwitch;
        private EventHandler _styleChanged;
        private readonly IChartGroupsManager _chartGroupsManager;

        public GuiManager()
        {
            // Passing true makes the Lazy thread safe, so the factory runs at most once even when
            // several threads ask for the value at the same moment. If the factory throws, that
            // exception is cached and rethrown on every later access.
            _trayNotificationsManager = new Lazy<ITrayNotificationsManager>(CreateTrayNotificationsManager, true);
            // Same thread-safe lazy pattern as the tray manager. The sender is only built on first
            // access to the value.
            _emailAdvSender = new Lazy<IEmailAdvSender>(CreateEmailAdvSender, true);
            _chartGroupsManager = new ChartGroupsManager();
        }

        /// <summary>
        /// Exposes the static instance to the assembly only. It returns null until the static field
        /// is assigned.
        /// </summary>
        internal static GuiManager Current
        {
            get { return _current; }
        }

        /// <summary>
        /// Gets or sets the current chart group category.
        /// </summary>
        /// <value>The chart group category.</value>
        public int ChartGroupCategory
        {
            get { return _chartGroupCategory; }
            set { _chartGroupCategory = value; }
        }

        /// <summary>
        /// Occurs when GUI manager is loading gui.
        /// </summary>
        public event EventHandler<CancelEventArgs> GuiLoading
        {
            add { _guiLoading += value; }
            remove { _guiLoading -= value; }
        }

        /// <summary>
        /// Occurs when GUI manager has been loaded.
        /// </summary>
        public event EventHandler GuiLoaded
        {
            add { _guiLoaded += value; }
            remove { _guiLoaded -= value; }
        }

        /// <summary>
        /// Occurs when GUI manager is closing.
        /// </summary>
        public event EventHandler<ClosingEventArgs> GuiClosing
        {
            add { _guiClosing += value; }
            remove { _guiClosing -= value; }
        }

        /// <summary>
        /// Occurs when Session Switches Events.
        /// </summary>
        public event EventHandler<SessionSwitchEventArgs> OnSessionSwitch
        {
            add { _sessionSwitch += value; }
            remove { _sessionSwitch -= value; }
        }

        /// <summary>
        /// Gets fired when the current style of the chart manager is altered.
        /// </summary>
        public event EventHandler StyleChanged
        {
            add { _styleChanged += value; }
            remove { _styleChanged -= value; }
        }


        /// <summary>
        /// Gets whether the gui manager is loaded.
        /// </summary>
        /// <value><c>true</c> if this instance is loaded; otherwise, <c>false</c>.</value>
        public bool IsLoaded
        {
            get { return _frmMainHost != null; }
        }

        /// <summary>
        /// Gets whether the manager is ready or not.
        /// </summary>
        /// <value><c>true</c> if this instance is ready; otherwise, <c>false</c>.</value>
        public bool IsReady
        {
            get { return _frmMainHost != null && _frmMainHost.IsHandleCreated && !IsInvalid; }
        }

        /// <summary>
        /// Gets whether the manager is invalid or not. An manager becomes
        /// invalid if he or a depenent plugin is unloading, say the user closed the window.
        /// </summary>
        /// <value><c>true</c> if this instance is ready; otherwise, <c>false</c>.</value>
        public bool IsInvalid
        {
            get { return State == PluginState.PreUnloaded || State == PluginState.Unloaded || (_frmMainHost != null && _frmMainHost.IsDisposed); }
        }

        /// <summary>
        /// Gets the main window.
        /// </summary>
        /// <value>The main window.</value>
        public Form MainWindow
        {
            // Null until the host form field is assigned. Callers must check before using it as an
            // owner window.
            get { return _frmMainHost; }
        }

        public IHostManager HostManager
        {
            get { return _frmMainHost; }
        }

        public IStatusBarManager StatusBarManager
        {
            get { return _frmMainHost?.StatusBarManager; }
        }

        public IToolbarManager ToolbarManager
        {
            get { return null; }
        }

        public ITrayNotificationsManager TrayNotificationsManager
        {
            get { return _trayNotificationsManager.Value; }
        }

        public IWorkspaceManager WorkspaceManager
        {
            get { return _workspaceManager; }
        }

        /// <summary>
        /// Gets the chart groups manager.
        /// </summary>
        /// <value>The chart groups manager.</value>
        public IChartGroupsManager ChartGroupsManager
        {
            // Always returns null, even though a private chart groups manager field exists.
            get { return null; }
        }

        #region Styles

        /// <summary>
        /// Gets the current visual style.
        /// </summary>
        /// <value>The style.</value>
        public GuiStyles Style
        {
            get { return _style; }
        }

        /// <summary>
        /// Gets the current visual skin.
        /// </summary>
        /// <value>The skin.</value>
        public string Skin
        {
            get { return _skin; }
        }

        private GuiStyles _style;
        private string _skin;

        internal void SetStyle(GuiStyles style)
        {
            _style = style;
            FireStyleChanged();
        }

        /// <summary>
        /// Takes the skin file; false when there is none at the path.
        /// </summary>
        internal bool SetSkin(string skinPath)
        {
            if (!System.IO.File.Exists(skinPath))
                return false;
            _skin = skinPath;
            FireStyleChanged();
            return true;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is dark mode where black colors are mainly used.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is dark_style; otherwise, <c>false</c>.
        /// </value>
        public bool IsDarkMode
        {
            // IsDarkMode, IsDarkSkin and IsLightSkin all return true together, so callers must not
            // treat dark and light as mutually exclusive.
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is dark mode where black colors are mainly used.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is dark skin; otherwise, <c>false</c>.
        /// </value>
        public bool IsDarkSkin
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is light skin where white/bright colors are mainly used.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is light skin; otherwise, <c>false</c>.
        /// </value>
        public bool IsLightSkin
        {
            get { return true; }
        }
        #endregion

        #region Progress Services

        /// <summary>
        /// A progress window (bar and Stop button), owned by the main window until it is shown.
        /// </summary>
        public IProgressService CreateProgressService()
        {
            return CreateProgressService(null);
        }

        public IProgressService CreateProgressService(IWin32Window parent)
        {
            return new CtrProgressService(this, parent ?? _frmMainHost);
        }

        public Control Owner
        {
            get { return _frmMainHost; }
        }

        public void ContentPaneStateChanged(PaneChangeReason reason)
        {
            Log.Debug("Content pane: " + reason);
        }

        public void ShowModalContentPane(Control control, bool resizable)
        {
            using (var window = CreateWindow((IControl)control, control.Name, new CreateWindowSettings { WindowTitle = control.Text, ForceShowInCenter = true }))
            {
                ((Form)window).FormBorderStyle = resizable ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog;
                window.ShowModal(_frmMainHost);
            }
        }

        #endregion

        /// <summary>
        /// Enumerates all GUI windows.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public IEnumerable<T> EnumerateWindows<T>()
        {
            var documents = _frmMainHost == null ? Enumerable.Empty<IWorkspaceItem>() : _frmMainHost.SubItems;
            return Application.OpenForms.OfType<T>().Concat(documents.OfType<T>()).ToList();
        }

        /// <summary>
        /// Creates an window from the specified control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="name">The unique name.</param>
        /// <param name="settings">The window create settings.</param>
        /// <param name="parent">The parent window windows handle.</param>
        /// <returns>IWindowHost.</returns>
        public IWindowControlHost CreateWindow(IControl control, string name, CreateWindowSettings settings, IWin32Window parent = null)
        {
            settings = settings ?? new CreateWindowSettings();
            var window = new FrmControlHost(Core)
            {
                Name = name,
                Text = settings.WindowTitle ?? name,
                ShowInTaskbar = settings.ShowInTaskbar,
                StartPosition = settings.ForceShowInCenter ? FormStartPosition.CenterParent : FormStartPosition.WindowsDefaultLocation
            };
            if (settings.IsMainWindowOwner && parent == null && _frmMainHost != null && _frmMainHost.Visible)
                window.Owner = _frmMainHost;
            else if (parent is Form)
                window.Owner = (Form)parent;
            window.Show(control);
            if (settings.BringToFront)
                window.Shown += (sender, e) => window.BringToFront();
            return window;
        }

        /// <summary>
        /// Runs this instance.
        /// </summary>
        public void Run()
        {
            if (!RaiseGuiLoading())
                return;

            _frmMainHost.RestoreWorkspace();
            ValbeZa.Controls.__Resources.__Events_Global.PersistItemsOnExit.RaiseRestoreItemsOnStartup();
            _frmMainHost.Shown += (sender, args) =>
            {
                while (_beginInvokeStack.Count > 0)
                    _beginInvokeStack.Dequeue().ExecuteSafety();

                RaiseGuiLoaded();
            };

            Application.Run(_frmMainHost);
        }

        /// <summary>
        /// Restarts the application after asking the user.
        /// </summary>
        /// <returns>Whether the application gets restarted or not.</returns>
        public bool RestartRequest()
        {
            // Returns true without asking the user.
            return true;
        }

        /// <summary>
        /// Copies the application to an temporary path and then closes the application.
        /// </summary>
        /// <param name="permanently">If set to <c>true</c> the launcher will be killed as well.</param>
        /// <returns>Whether application could be closed or not.</returns>
        public bool CloseRequest(bool permanently)
        {
            // Returns true for both values of permanently.
            return true;
        }

        /// <summary>
        /// Gets a valid color from a user through the integrated ValbeZa color dialog.
        /// </summary>
        /// <param name="parent">The owner window.</param>
        /// <param name="initColor">The initial color to apply.</param>
        /// <param name="alphaEditAllowed">If true, also the alpha value is editable.</param>
        /// <returns>Returns the color the user selected.</returns>
        public Color GetColorFromUser(IWin32Window parent, Color initColor, bool alphaEditAllowed = true)
        {
            // Empty when the user cancels; the colour dialog edits no alpha, so the initial one stays.
            using (var dialog = new ColorDialog { Color = initColor, FullOpen = true })
                return dialog.ShowDialog(parent ?? MainWindow) == DialogResult.OK
                    ? Color.FromArgb(alphaEditAllowed ? initColor.A : 255, dialog.Color)
                    : Color.Empty;
        }

        /// <summary>
        /// Checks if the current thread has access to the GUI.
        /// </summary>
        public void CheckCrossThreadAccess()
        {
            if (InvokeRequired)
                throw new InvalidOperationException("The GUI is accessed from a thread other than the one it was created on.");
        }

        /// <summary>
        /// Highlights this application, if minimized, in the taskbar.
        /// </summary>
        /// <returns>Whether this application has been focused or not.</returns>
        public bool HighlightInTaskbar()
        {
            if (_frmMainHost == null || _frmMainHost.IsDisposed)
                return false;
            if (_frmMainHost.WindowState == FormWindowState.Minimized)
                _frmMainHost.WindowState = FormWindowState.Normal;
            _frmMainHost.Activate();
            return true;
        }

        /// <summary>
        /// Opens the about window.
        /// </summary>
        public void OpenAboutWindow()
        {
            // The page shows the machine's key and the installed components; the program and its version stand in the title.
            var title = Properties.Resources.Str_GuiManager_AboutApplicationTitle + " - " + Core.Description + " " + global::ValbeZa.Plugins.Core.PlatformLongVersion;
            using (var window = CreateWindow(new CtlDevelopmentInformation(Core), "CtlDevelopmentInformation", new CreateWindowSettings { WindowTitle = title, ForceShowInCenter = true }))
                window?.ShowModal(_frmMainHost);
        }

        /// <summary>
        /// Checks the error number if it is 1450 (the system has ran out of utilized handles) triggers the suspension window.
        /// </summary>
        /// <param name="win32Exception">The Win32 exception.</param>
        /// <returns>Whether the error code was 1450.</returns>
        public bool CountHandlesException(Win32Exception win32Exception)
        {
            return win32Exception != null && win32Exception.NativeErrorCode == 1450;
        }

        /// <summary>
        /// Counts the environment utilized handles since last check.
        /// </summary>
        public bool HandlesUtilized
        {
            // Constant true, with no count taken.
            get { return true; }
        }

        #region ISynchronizeInvoke implementation

        /// <summary>
        /// Runs the delegate on the GUI thread later. Before the main window is shown the call is
        /// queued and runs once it is; the result is then null.
        /// </summary>
        public IAsyncResult BeginInvoke(Delegate method, params object[] args)
        {
            if (_frmMainHost == null || !_frmMainHost.IsHandleCreated)
            {
                _beginInvokeStack.Enqueue(new BeginInvokeContext(Core, method, args));
                return null;
            }

            return _frmMainHost.BeginInvoke(method, args);
        }

        public IAsyncResult BeginInvoke(Action method)
        {
            return BeginInvoke((Delegate)method);
        }

        public object EndInvoke(IAsyncResult result)
        {
            return result == null ? null : _frmMainHost.EndInvoke(result);
        }

        public object Invoke(Delegate method, params object[] args)
        {
            return InvokeRequired ? _frmMainHost.Invoke(method, args) : method.DynamicInvoke(args);
        }

        public object Invoke(Action method)
        {
            return Invoke((Delegate)method);
        }

        /// <summary>
        /// Gets a value indicating whether the caller must call an invoke method when making method calls to the main window.
        /// </summary>
        /// <value>The invoke required.</value>
        public bool InvokeRequired
        {
            get { return _frmMainHost != null && _frmMainHost.IsHandleCreated && _frmMainHost.InvokeRequired; }
        }

        #endregion

        #region IPlugin

        /// <summary>
        /// The the plugins unique identifier. This shall be generated once and then never changed.
        /// </summary>
        /// <value></value>
        public override Guid Id
        {
            // Returns the static PluginId, so every instance reports the same constant identity.
            get { return PluginId; }
        }

        /// <summary>
        /// Gets the name of the plugin. This name is can be any random string as it does no
        /// identified the plugin itself (See Id).
        /// </summary>
        /// <value></value>
        public override string Name
        {
            get { return "GUI Manager"; }
        }

        /// <summary>
        /// Gets the description of the plugin.
        /// </summary>
        /// <value></value>
        public override string Description
        {
            get { return "Runs the main window, its menu and status bar, and saves the workspace."; }
        }

        /// <summary>
        /// Initializes the Plugin class with the specified library. After initialization
        /// the plugin shall contact other plugin managers to register its features.
        /// </summary>
        /// <param name="core">The core.</param>
        public override void Init(ICore core)
        {
            base.Init(core);
            _current = this;
            BaseWorkspaceItemState.RegisterType(typeof(ChartGroups.LCG.ListChartGroupWorkspaceItemState));
            ChartGroups.TCG.TabChartGroup.RegisterWorkspaceItemsClass();
            ChartGroups.Gallery.GalleryChartGroup.RegisterWorkspaceItemsClass();
            TemplateItem.RegisterType(typeof(ChartGroups.ListOfChartsTemplateItem));
            TemplateItem.RegisterType(typeof(ChartGroups.Gallery.GalleryChartGroupTemplateItem));
            TemplateItem.RegisterType(typeof(ChartGroups.LCG.ListChartGroupTemplateItem));
            TemplateItem.RegisterType(typeof(ChartGroups.TCG.TabChartGroupTemplateItem));
            foreach (var feature in new FeatureBase[] { new ExportToExcelFeature(), new PrintFeature(), new SaveAsImageFeature(), new MailFeature(), new MultipleWorkspacesFeature(), new PortfolioMixerFeature(), new SupportTicketsFeature(), new HedgeEscortFeature() })
                core.FeatureManager?.RegisterFeature(feature);
            SystemEvents.SessionSwitch += OnSystemSessionSwitch;
        }

        /// <summary>
        /// Gets an list of features that are required to operate this plugin.
        /// </summary>
        /// <returns>An IFeature array; Null or an empty array if no features are required.</returns>
        public override IFeature[] GetRequiredFeatures()
        {
            // Null here means no features are required.
            return null;
        }

        /// <summary>
        /// Loads the Plugin class with the specified library. During load complete
        /// data driven operations must be available. E.g. Matching ids to instruments.
        /// </summary>
        public override void Load()
        {
            Core.TemplateManager?.RegisterTemplateCategory(CommonTemplateCategories.GalleryChartGroup);
            Core.TemplateManager?.RegisterTemplateCategory(CommonTemplateCategories.ListChartGroup);
            Core.TemplateManager?.RegisterTemplateCategory(CommonTemplateCategories.TabChartGroup);
            _frmMainHost = new FrmMainHost(this, Core);
            _workspaceManager = new WorkspaceManager(Core, _frmMainHost);
            _frmMainHost.StatusBarManager.Init();
            if (Core.RealtimeManager != null)
                Core.RealtimeManager.DatafeedDisconnected += OnDatafeedDisconnected;
        }

        private void OnAccountConnecting(object sender, AccountConnectionCancelEventArgs e)
        {
        }

        private async Task HandleDatafeedManagerAsync(IDatafeedManager dfManager)
        {
        }

        private void OnSystemSessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            _sessionSwitch?.Invoke(this, e);
        }

        /// <summary>
        /// Unloads this plugin class.
        /// </summary>
        public override void Unload()
        {
            SystemEvents.SessionSwitch -= OnSystemSessionSwitch;
            if (Core?.RealtimeManager != null)
                Core.RealtimeManager.DatafeedDisconnected -= OnDatafeedDisconnected;
            // Sends the disconnect e-mails still waiting for their aggregation time.
            if (_emailAdvSender.IsValueCreated)
                _emailAdvSender.Value?.Dispose();

            if (_frmMainHost != null && !_frmMainHost.IsDisposed)
                _frmMainHost.Dispose();

            _current = null;
        }

        /// <summary>
        /// Restores the specified plugin with the specified id.
        /// </summary>
        /// <param name="state">The IPluginState that was provided on state save.</param>
        /// <param name="states">An dictionary holding all restored plugins; Never null. The key is the plugin id, the value the plugin itself.</param>
        /// <returns>A object instance; The deserialized version of the plugin.</returns>
        public override IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            var tabGroupState = state as ChartGroups.TCG.TabChartGroupWorkspaceItemState;
            if (tabGroupState != null)
            {
                var tabGroup = new ChartGroups.TCG.TabChartGroup(Core, tabGroupState, states);
                HostManager?.AddControl(tabGroup, tabGroup.Instrument?.ToString() ?? Properties.Resources.FrmMainHost_InitToolbar_Tab_ChartGroup,
                    tabGroupState.IsSingleInstrument ? Properties.Resources.Str_FrmMainHost_CreateSingleChartGroup_WndTitle : Properties.Resources.Str_FrmMainHost_CreateTabChartGroup_WndTitle);
                return tabGroup;
            }
            var galleryState = state as ChartGroups.Gallery.GalleryChartGroupWorkspaceItemState;
            if (galleryState != null)
            {
                var gallery = new ChartGroups.Gallery.GalleryChartGroup(Core, galleryState, states);
                HostManager?.AddControl(gallery, Properties.Resources.Str_FrmMainHost_ChartGallery, Properties.Resources.Str_FrmMainHost_CreateChartGallery_WndTitle);
                return gallery;
            }
            var groupState = state as ChartGroups.LCG.ListChartGroupWorkspaceItemState;
            if (groupState == null)
                return null;

            // The group's watch comes back through its own plug-in, its charts through the chart
            // manager, each in the time frame it had.
            var watch = (groupState.SubStates ?? new List<WorkspaceItemState>())
                .Select(sub => (Core.GetPluginById(sub.PluginId) as IPluginWorkspace)?.Restore(sub, states))
                .OfType<IWatchComponent>()
                .FirstOrDefault();
            var requests = (groupState.ListOfChartsState?.Charts ?? new List<ChartGroups.ListOfChartsWorkspaceItemState.ChartState>())
                .Select(chart => new DatafeedHistoryRequest(Core.InstrumentManager?.GetInstrument(chart.Symbol), new TimeFrame(chart.Periodicity, chart.PeriodicityValue), chart.BarsCount))
                .Where(request => request.Instrument != null)
                .ToList();
            var group = new ChartGroups.LCG.ListChartGroup(Core, null, requests, null, watch);
            group.RestoreLayout(groupState.ListOfChartsState);
            HostManager?.AddControl(group, Properties.Resources.FrmMainHost_InitToolbar_List_ChartGroup, Properties.Resources.FrmMainHost_InitToolbar_List_ChartGroup);
            return group;
        }
        #endregion

        #region Internals

        /// <summary>
        /// Raises the event GuiLoading.
        /// </summary>
        /// <returns></returns>
        internal bool RaiseGuiLoading()
        {
            var args = new CancelEventArgs();
            _guiLoading?.Invoke(this, args);
            return !args.Cancel;
        }

        /// <summary>
        /// Raises the event GuiLoaded.
        /// </summary>
        internal void RaiseGuiLoaded()
        {
            _guiLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises the event GuiClosing.
        /// </summary>
        /// <returns></returns>
        internal bool RaiseGuiClosing()
        {
            var args = new ClosingEventArgs();
            _guiClosing?.Invoke(this, args);
            return !args.Cancel;
        }

        /// <summary>
        /// Raises the style changed event.
        /// </summary>
        internal void FireStyleChanged()
        {
            _styleChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called when an [instrument update] [snapshot maker] is finished.
        /// </summary>
        /// <param name="maker">The maker.</param>
        internal void SnapshotFinished(SnapshotMaker maker)
        {
        }
        #endregion

        #region API implementation

        /// <summary>
        /// Shows the terms and conditions page in a window of its own until the user agrees or
        /// cancels.
        /// </summary>
        public void OpenTermsAndConditions()
        {
            using (var window = CreateWindow(new CtlTermsAndConditions(), Properties.Resources.FrmMainHost_TermsAndConditions, new CreateWindowSettings { WindowTitle = Properties.Resources.FrmMainHost_TermsAndConditions }))
                window?.ShowModal();
        }

        #endregion

        #region Chart Groups

        public IListChartGroup CreateListChartGroup(IInstrumentsList instrumentsList, IEnumerable<DatafeedHistoryRequest> dfRequests)
        {
            return CreateListChartGroup(instrumentsList, dfRequests, null);
        }

        public IListChartGroup CreateListChartGroup(IInstrumentsList instrumentsList, string templateName)
        {
            return CreateListChartGroup(instrumentsList, null, templateName);
        }

        /// <summary>
        /// Opens the list chart group in a document of the main window: the list's watch and a chart
        /// of its selected instrument for each request's time frame (a day and a week chart without requests).
        /// </summary>
        public IListChartGroup CreateListChartGroup(IInstrumentsList instrumentsList, IEnumerable<DatafeedHistoryRequest> dfRequests, string templateName)
        {
            var group = new ChartGroups.LCG.ListChartGroup(Core, instrumentsList, dfRequests, templateName);
            HostManager?.AddControl(group, instrumentsList?.Name ?? Properties.Resources.FrmMainHost_InitToolbar_List_ChartGroup, Properties.Resources.FrmMainHost_InitToolbar_List_ChartGroup);
            return group;
        }
        #endregion

        private void HandleHostEvent(object sender, EventArgs e)
        {
        }

        private void HandleCoreEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Initializes the E-mail advanced sender.
        /// </summary>
        /// <returns></returns>
        private static IEmailAdvSender CreateEmailAdvSender()
        {
            // The factory of the lazy sender: one aggregated sender sends the alerts' e-mails through the
            // core's mail path.
            var sender = new AggregatedEmailAdvSender(_current.Core);
            sender.Init();
            return sender;
        }

        /// <summary>
        /// Initializes the panel to open aggregated mail sessions.
        /// </summary>
        /// <param name="core">The core.</param>
        /// <param name="aggregatedEmailAdvSender">The aggregated email advanced sender.</param>
        private static void InitAggregatedMailPanel(ICore core, AggregatedEmailAdvSender aggregatedEmailAdvSender)
        {
        }

        /// <summary>
        /// Gets or creates the tray notifications handler.
        /// </summary>
        /// <returns></returns>
        private static ITrayNotificationsManager CreateTrayNotificationsManager()
        {
            var manager = new TrayNotifications.TrayNotificationsManager(_current.Core);
            manager.Init();
            return manager;
        }

        private void OnTradeEvent(object sender, TradeEventArgs e)
        {
        }

        /// <summary>
        /// A datafeed that was connected and drops without the user disconnecting it gives the alert of the
        /// user's disconnect alert settings: a message box, a sound, an e-mail (aggregated over the settings'
        /// time). Without such settings, nothing; nor once the main window is closed (the realtime manager then
        /// disconnects every datafeed).
        /// </summary>
        private void OnDatafeedDisconnected(object sender, DatafeedDisconnectedEventArgs e)
        {
            if (IsInvalid || e.IsManuallyDisconnected || !e.HasBeenConnected)
                return;
            var settings = GetDisconnectAlertSettings(Core);
            if (settings == null)
                return;

            var message = string.Format(Properties.Resources.Str_GuiManager_DatafeedDisconnected, e.Datafeed?.Name);
            if (settings.PlaySound)
                Core.SoundsManager?.PlaySound(settings.Sound);
            var emails = settings.GetEmailsOrDefault(Core);
            if (settings.SendEmail && !string.IsNullOrEmpty(emails))
            {
                var emailSender = _emailAdvSender.Value;
                var aggregated = emailSender as AggregatedEmailAdvSender;
                if (aggregated != null)
                    aggregated.GroupTimeout = settings.EmailAggregationTimeout;
                emailSender.EmailAddress = emails;
                emailSender.EnqueueEmail(message, message);
            }
            if (settings.ShowMessageBox)
                BeginInvoke(new Action(() => HostManager?.MsgBox.ShowMessage(message, MessageBoxButtons.OK, MessageBoxIcon.Warning)));
        }

        /// <summary>
        /// The disconnect alert among the user's alert settings; null when there is none.
        /// </summary>
        private static DisconnectAlertSettings GetDisconnectAlertSettings(ICore core)
        {
            return core?.Settings?.Alerts.OfType<DisconnectAlertSettings>().FirstOrDefault();
        }

        private void HandleTrade(ITradingTrade trade)
        {
        }

        private void HandleApplicationEvent(object sender, EventArgs e)
        {
        }

    }

    /// <summary>
    /// Holds a delegate, its arguments and the core together, so the call can be run later as one
    /// unit.
    /// </summary>
    internal sealed class BeginInvokeContext
    {
        private readonly ICore _core;
        private readonly Delegate _method;
        private readonly object[] _args;

        private Delegate Method
        {
            get { return _method; }
        }

        private object[] Args
        {
            get { return _args; }
        }

        /// <summary>
        /// The references are stored as given, with no null checks and no copy of the args array.
        /// Later changes to that array by the caller are visible here.
        /// </summary>
        internal BeginInvokeContext(ICore core, Delegate method, object[] args)
        {
            _core = core;
            _method = method;
            _args = args;
        }

        /// <summary>
        /// Runs the call; an exception is logged instead of thrown.
        /// </summary>
        internal void ExecuteSafety()
        {
            try
            {
                Method.DynamicInvoke(Args);
            }
            catch (Exception e)
            {
                _core?.Log?.InfoException("GuiManager", e);
            }
        }
    }
}
