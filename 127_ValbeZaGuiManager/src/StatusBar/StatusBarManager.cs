using System;
using System.Collections.Generic;
using System.Linq;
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

        /// <summary>
        /// Shows the network status, and each datafeed connection of the realtime manager with its
        /// status as it changes.
        /// </summary>
        public void Init()
        {
            _statusBar.ShowNetworkStatus();
            // With its handle made here, InvokeRequired brings the datafeeds' status changes onto this thread
            // even before the main window shows.
            var handle = _statusBar.Handle;
            var realtime = _statusBar.Core?.RealtimeManager;
            if (realtime == null)
                return;
            foreach (var datafeed in realtime.ConnectedConnections.ToList())
                UpdateConnectionStatusControl(datafeed, datafeed.ConnectionStatus);
            realtime.ConnectionStatusChanged += (sender, e) => UpdateConnectionStatusControl(e.Datafeed, e.Status);
        }

        public IEnumerable<StatusBarDatafeedConnection> GetConnectionsAtStatusBar()
        {
            return _statusBar.ConnectionControlContainer.GetConnections().ToList();
        }

        public void AddConnectionStatusControl(IDatafeed datafeed)
        {
            _statusBar.ConnectionControlContainer.CreateConnectionLabel(new ConnectControlsContainer.ConnectionData
            {
                Core = _statusBar.Core,
                Datafeed = datafeed,
                ConnectionName = ConnectionName(datafeed),
                Brands = (datafeed as ValbeZa.Plugins.Datafeeds.IDatafeedBrands)?.Brands
            });
        }

        /// <summary>
        /// A connection not shown yet gets its label first.
        /// </summary>
        public void UpdateConnectionStatusControl(IDatafeed datafeed, DatafeedConnectionStatus connectionStatus)
        {
            if (_statusBar.InvokeRequired)
            {
                _statusBar.BeginInvoke(new Action<IDatafeed, DatafeedConnectionStatus>(UpdateConnectionStatusControl), datafeed, connectionStatus);
                return;
            }
            AddConnectionStatusControl(datafeed);
            _statusBar.ConnectionControlContainer.UpdateState(ConnectionName(datafeed), connectionStatus, 0);
        }

        public void RemoveConnectionStatusControl(IDatafeed datafeed)
        {
            _statusBar.ConnectionControlContainer.RemoveConnectionStatusControl(ConnectionName(datafeed));
        }

        private static string ConnectionName(IDatafeed datafeed)
        {
            return datafeed.AccountConnection?.ConnectionName ?? datafeed.Name;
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
