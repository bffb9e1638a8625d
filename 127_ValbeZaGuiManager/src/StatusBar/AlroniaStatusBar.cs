using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using ValbeZa.GuiManager.Properties;
using ValbeZa.Plugins.ZendaRia;

namespace ValbeZa.GuiManager.StatusBar
{
    /// <summary>
    /// This is the Valbeza MDI window status bar.
    /// </summary>
    internal sealed partial class AlroniaStatusBar : NStatusBar
    {
        private readonly CancelableProgressBar _progressBar;
        private readonly SavingWorkspaceStatusPanel _savingWorkspaceStatusPanel;
        private readonly ZendaRiaStatusPanel _zendaRiaStatusPanel;
        private readonly NewVersionAvailablePanel _newVersionAvailablePanel;
        private readonly MessageStatusPanel _messageNotificationPanel;
        private readonly ServerMessageStatusPanel _serverMessageStatusPanel;
        private readonly HistoricalRequestsStatusPanel _historicalRequestsStatusPanel;
        private readonly SystemStatusPanel m_SystemStatusPanel;
        private readonly CpuStatusPanel m_CpuStatusPanel;
        private readonly DriveStatusPanel m_DriveStatusPanel;
        private readonly NetworkStatusPanel m_NetworkStatusPanel;
        private readonly AdsStatusBarPanel m_AdsStatusBarPanel;
        private readonly InstalledVersionPanel _installedVersionPanel;
        private readonly ConnectionStatusPanel _connectionStatusPanel;
        private SystemResourcesWarningPanel m_SystemResourcesWarningPanel;

        #region MessageNotificationStoped
        public event EventHandler MessageNotificationStoped;
        private void _messageNotificationPanel_Stopped(object sender, EventArgs e)
        {
            MessageNotificationStoped?.Invoke(null, null);
        }

        #endregion
        private readonly NPadding NET_DEVICE_PANEL_BORDERPADDING = new NPadding(3, 3, 15, 3);
        private IContainer components;

        protected override bool ScaleChildren => false;

        #region Constructors
        public AlroniaStatusBar(ICore core)
        {
            InitializeComponent();

            Core = core;
            _progressBar = new CancelableProgressBar();
            Container.Children.Add(_progressBar);

            // The datafeed connections, each with its status dot.
            _connectionStatusPanel = new ConnectionStatusPanel(this);
            _connectionStatusPanel.Layouts.Add(_connectionStatusPanel.ConnectionControlContainer);
            _connectionStatusPanel.ConnectionControlContainer.Dock = DockStyle.Fill;
            Container.Children.Add(_connectionStatusPanel);

            _newVersionAvailablePanel = new NewVersionAvailablePanel();
            NewVersionAvailablePanel.BorderPadding = new NPadding?(new NPadding(3));
            Container.Children.Add(NewVersionAvailablePanel);

            _messageNotificationPanel = new MessageStatusPanel();
            _messageNotificationPanel.Padding = new Padding(3, 3, 3, 3);
            _messageNotificationPanel.NotificationStoped += _messageNotificationPanel_Stopped;
            Container.Children.Add(_messageNotificationPanel);

            _serverMessageStatusPanel = new ServerMessageStatusPanel();
            Container.Children.Add(_serverMessageStatusPanel);

            _savingWorkspaceStatusPanel = new SavingWorkspaceStatusPanel();
            _savingWorkspaceStatusPanel.BorderPadding = new NPadding?(new NPadding(3, 3, 15, 3));
            Container.Children.Add(_savingWorkspaceStatusPanel);

            _historicalRequestsStatusPanel = new HistoricalRequestsStatusPanel();
            _historicalRequestsStatusPanel.BorderPadding = new NPadding?(new NPadding(3, 3, 15, 3));
            Container.Children.Add(_historicalRequestsStatusPanel);

            _zendaRiaStatusPanel = new ZendaRiaStatusPanel()
            {
                BorderPadding = new NPadding?(NET_DEVICE_PANEL_BORDERPADDING)
            };
            Container.Children.Add(_zendaRiaStatusPanel);

            m_SystemStatusPanel = new SystemStatusPanel();
            m_SystemStatusPanel.BorderPadding = new NPadding?(new NPadding(15, 3, 15, 3));
            m_SystemStatusPanel.Visible = false;
            Container.Children.Add(m_SystemStatusPanel);

            m_CpuStatusPanel = new CpuStatusPanel(this);
            m_CpuStatusPanel.BorderPadding = new NPadding?(new NPadding(3, 3, 15, 3));
            m_CpuStatusPanel.HideCpuStatus();
            Container.Children.Add(m_CpuStatusPanel);

            m_DriveStatusPanel = new DriveStatusPanel(this);
            m_DriveStatusPanel.BorderPadding = new NPadding?(new NPadding(3, 3, 15, 3));
            m_DriveStatusPanel.HideDriveStatus();
            Container.Children.Add(m_DriveStatusPanel);

            m_NetworkStatusPanel = new NetworkStatusPanel(this);
            m_NetworkStatusPanel.BorderPadding = new NPadding?(new NPadding(3, 3, 15, 3));
            Container.Children.Add(m_NetworkStatusPanel);

            m_AdsStatusBarPanel = new AdsStatusBarPanel(this);
            m_AdsStatusBarPanel.BorderPadding = new NPadding?(new NPadding(3, 3, 0, 3));
            Container.Children.Add(m_AdsStatusBarPanel);

            _installedVersionPanel = new InstalledVersionPanel();
            _installedVersionPanel.BorderPadding = new NPadding?(new NPadding(3, 3, 15, 3));
            Container.Children.Add(_installedVersionPanel);
        }

        private NStatusBarPanel AddPanel(NStatusBarPanel panel,
            NPadding? borderPadding = default) => null;
        #endregion

        #region Properties
        internal ICore Core { get; }
        public HistoricalRequestsStatusPanel HistoricalRequestsPanel => _historicalRequestsStatusPanel;
        public AdControlsContainer AdsStatusBarPanel => m_AdsStatusBarPanel.ControlContainer;
        public NewVersionAvailablePanel NewVersionAvailablePanel => _newVersionAvailablePanel;
        public CpuStatusPanel CpuStatusPanel => m_CpuStatusPanel;
        public NetworkStatusPanel NetworkStatusPanel => m_NetworkStatusPanel;
        public ConnectControlsContainer ConnectionControlContainer => _connectionStatusPanel.ConnectionControlContainer;
        public IZendaRiaStatusBarPanel ZendaRiaStatusBarPanel => _zendaRiaStatusPanel.Controls.OfType<IZendaRiaStatusBarPanel>().FirstOrDefault();
        #endregion

        #region Functions
        /// <summary>
        /// Cancelable progress bar
        /// </summary>
        public void ShowWaitControl(IAsyncOperation asyncOperation)
        {
            #region Invoke required
            if (InvokeRequired)
            {
                this.Invoke(new Action(delegate { ShowWaitControlCore(asyncOperation); }));
                return;
            }
            #endregion

            ShowWaitControlCore(asyncOperation);
        }

        private void ShowWaitControlCore(IAsyncOperation asyncOperation)
        {
            if (asyncOperation == null)
            {
                throw new ArgumentNullException("asyncOperation");
            }

            _progressBar.Show(asyncOperation);
            PerformLayout();
        }

        /// <summary>
        /// Stop cancelable progress bar
        /// </summary>
        public void HideWaitControl()
        {
            #region Invoke required
            if (InvokeRequired)
            {
                this.Invoke(new Action(delegate { HideWaitControlCore(); }));
                return;
            }
            #endregion

            HideWaitControlCore();
        }

        private void HideWaitControlCore()
        {
            _progressBar.Hide();
            PerformLayout();
        }

        public void ShowSavingWorkspaceControl()
        {
            if (InvokeRequired)
            {
                this.Invoke(new Action(delegate { ShowSavingWorkspaceControl(); }));
                return;
            }

            _savingWorkspaceStatusPanel.Visible = true;
        }

        public void HideSavingWorkspaceControl()
        {
            if (InvokeRequired)
            {
                this.Invoke(new Action(delegate { HideSavingWorkspaceControl(); }));
                return;
            }

            _savingWorkspaceStatusPanel.Visible = false;
        }

        public void StartNotify(StatusBarStartNotifyParams p)
        {
            _messageNotificationPanel.StartNotify(p);
        }

        public void ShowServerMessaageCount(StatusBarStartNotifyParams p)
        {
            _serverMessageStatusPanel.StartNotify(p);
        }

        /// <summary>
        /// Add a message to the flashing system error controls.
        /// </summary>
        /// <param name="errorId">
        /// Unique identifier. Must stay the same for all calls and must be different each time a new error message should be created.
        /// </param>
        /// <param name="errorText">The error message itself</param>
        /// <param name="expiryIn">After this timespan from now has passed, the error message will automatically be removed.</param>
        public void AddErrorStatus(string errorId, string errorText, TimeSpan expiryIn)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => { AddErrorStatus(errorId, errorText, expiryIn); }));
            }
            else
            {
                m_SystemStatusPanel.AddError(errorId, errorText, expiryIn);
                m_SystemStatusPanel.Visible = true;
            }
        }

        /// <summary>
        /// Remove an error message with the given ID.
        /// </summary>
        public void RemoveErrorStatus(string errorId)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => { RemoveErrorStatus(errorId); }));
            }
            else
            {
                m_SystemStatusPanel.RemoveError(errorId);
                m_SystemStatusPanel.Visible = m_SystemStatusPanel.ErrorCount > 0;
            }

        }

        private void Panel_MouseDoubleClick(object sender, EventArgs e)
        {
            OnMouseDoubleClick(new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
        }

        #endregion

        /// <summary>
        /// Show certain panel on top of all other panels
        /// </summary>
        public void ShowSystemResourcesWarning(InfoLogLevel logLevel, string message)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<InfoLogLevel, string>(ShowSystemResourcesWarning), logLevel, message);
                return;
            }
            if(m_SystemResourcesWarningPanel == null)
                m_SystemResourcesWarningPanel = new SystemResourcesWarningPanel();

            m_SystemResourcesWarningPanel.ShowWarning(logLevel, message);
            Container.Children.Add(m_SystemResourcesWarningPanel);
        }

        /// <summary>
        /// Shows the network status panel
        /// </summary>
        public void ShowNetworkStatus()
        {
            if (InvokeRequired)
            {
                Invoke((Action)(ShowNetworkStatus));
                return;
            }

            NetworkStatusPanel.ShowNetworkStatus();
        }

        /// <summary>
        /// Hides the network device status panel
        /// </summary>
        public void HideNetworkStatus()
        {
            if (InvokeRequired)
            {
                Invoke((Action)(HideNetworkStatus));
                return;
            }

            NetworkStatusPanel.HideNetworkStatus();
        }

        /// <summary>
        /// Shows the cpu status panel
        /// </summary>
        public void ShowCpuStatus()
        {
            if (InvokeRequired)
            {
                Invoke((Action)(ShowCpuStatus));
                return;
            }

            CpuStatusPanel.ShowCpuStatus();
        }

        /// <summary>
        /// Hides the cpu device status panel
        /// </summary>
        public void HideCpuStatus()
        {
            if (InvokeRequired)
            {
                Invoke((Action)(HideCpuStatus));
                return;
            }

            CpuStatusPanel.HideCpuStatus();
        }

        /// <summary>
        /// Shows the drive space panel
        /// </summary>
        public void ShowDriveStatus()
        {
            if (InvokeRequired)
            {
                Invoke((Action)(ShowDriveStatus));
                return;
            }

            m_DriveStatusPanel.ShowDriveStatus();
        }

        /// <summary>
        /// Hides the drive space device status panel
        /// </summary>
        public void HideDriveStatus()
        {
            if (InvokeRequired)
            {
                Invoke((Action)(HideDriveStatus));
                return;
            }

            m_DriveStatusPanel.HideDriveStatus();
        }

        #region Dispose
        /// <summary>Dispose</summary>
        protected override void Dispose(bool disposing)
        {
#if DEBUG
            if (disposing)
            {
                System.Diagnostics.Debug.WriteLine("Start " + GetType().Name + ".Dispose()");
                #region Dispose fields
                //core
                HandleDispose(Core);
                //additional
                HandleDispose(_progressBar);
                HandleDispose(_newVersionAvailablePanel);
                HandleDispose(_messageNotificationPanel);
                HandleDispose(_savingWorkspaceStatusPanel);
                #region dispose panels in order of creation and list
                HandleDispose(_connectionStatusPanel);
                HandleDispose(_zendaRiaStatusPanel);
                HandleDispose(_historicalRequestsStatusPanel);
                HandleDispose(m_SystemStatusPanel);
                HandleDispose(m_CpuStatusPanel);
                HandleDispose(m_DriveStatusPanel);
                HandleDispose(m_NetworkStatusPanel);
                HandleDispose(_serverMessageStatusPanel);
                HandleDispose(m_AdsStatusBarPanel);
                HandleDispose(m_SystemResourcesWarningPanel);
                #endregion
                #endregion
                System.Diagnostics.Debug.WriteLine("End " + GetType().Name + ".Dispose()");
            }
#endif
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static void HandleDispose(object item)
        {
            (item as IDisposable)?.Dispose();
        }
        #endregion

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
