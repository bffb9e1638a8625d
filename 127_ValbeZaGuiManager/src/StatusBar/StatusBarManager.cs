using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;

namespace ValbeZa.GuiManager.StatusBar
{
    /// <summary>
    /// The plug-ins' access to the main window's status bar (<see cref="IGuiManager.StatusBarManager"/>).
    /// </summary>
    internal sealed class StatusBarManager : IStatusBarManager
    {
        private readonly AlroniaStatusBar _statusBar;

        public StatusBarManager(AlroniaStatusBar statusBar)
        {
            _statusBar = statusBar;
        }

        public void Init()
        {
            _statusBar.ShowNetworkStatus();
        }

        // The datafeed connections panel (ConnectControlsContainer) is out of the build: it is written
        // against another generation of the datafeed-status API. No connection is shown.
        public IEnumerable<StatusBarDatafeedConnection> GetConnectionsAtStatusBar()
        {
            return new StatusBarDatafeedConnection[0];
        }

        public void AddConnectionStatusControl(IDatafeed datafeed)
        {
        }

        public void UpdateConnectionStatusControl(IDatafeed datafeed, DatafeedConnectionStatus connectionStatus)
        {
        }

        public void RemoveConnectionStatusControl(IDatafeed datafeed)
        {
        }

        public void SetAds(IEnumerable<IAd> ads)
        {
            _statusBar.AdsStatusBarPanel.SetAds(ads);
        }

        public void ShowWaitControl(IAsyncOperation asyncOperation)
        {
            _statusBar.ShowWaitControl(asyncOperation);
        }

        public void HideWaitControl()
        {
            _statusBar.HideWaitControl();
        }

        public void ShowSavingWorkspaceControl()
        {
            _statusBar.ShowSavingWorkspaceControl();
        }

        public void HideSavingWorkspaceControl()
        {
            _statusBar.HideSavingWorkspaceControl();
        }

        public IZendaRiaStatusBarPanel ZendaRiaStatusBarPanel
        {
            get { return _statusBar.ZendaRiaStatusBarPanel; }
        }

        public void SetNewVersionAvailable(string description, Action action)
        {
            _statusBar.BeginInvoke(new Action(() => _statusBar.NewVersionAvailablePanel.SetNewVersionAvailable(description, action)));
        }

        public void ResetNewVersionAvailable()
        {
            _statusBar.BeginInvoke(new Action(_statusBar.NewVersionAvailablePanel.ResetNewVersionAvailable));
        }

        public void ShowHistoricalRequestsLoadProgress(int processedRequestsCount, int totalRequestsCount, int requestedBarsCount)
        {
            _statusBar.HistoricalRequestsPanel.InvalidateProgress(processedRequestsCount, totalRequestsCount, requestedBarsCount);
        }

        public void HideHistoricalRequestsLoadProgress()
        {
            _statusBar.HistoricalRequestsPanel.HideProgress();
        }

        public void StartNotify(StatusBarStartNotifyParams statusBarStartNotifyParams)
        {
            if (_statusBar.InvokeRequired)
                _statusBar.BeginInvoke(new Action<StatusBarStartNotifyParams>(_statusBar.StartNotify), statusBarStartNotifyParams);
            else
                _statusBar.StartNotify(statusBarStartNotifyParams);
        }

        public void ShowSystemResourcesWarning(InfoLogLevel logLevel, string message)
        {
            _statusBar.ShowSystemResourcesWarning(logLevel, message);
        }
    }
}
