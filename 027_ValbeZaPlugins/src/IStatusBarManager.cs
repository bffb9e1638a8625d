/*
 * Declares the status bar's contract: Init, per-datafeed connection status controls that are
 * added, updated and removed, ads, wait and workspace-saving indicators with show and hide calls,
 * a new-version notice with an action, historical request progress, start notifications and system
 * resource warnings.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public interface IStatusBarManager
    {
		void Init();

        IEnumerable<StatusBarDatafeedConnection> GetConnectionsAtStatusBar();

        void AddConnectionStatusControl(IDatafeed datafeed);
		void UpdateConnectionStatusControl(IDatafeed datafeed, DatafeedConnectionStatus connectionStatus);
        void RemoveConnectionStatusControl(IDatafeed datafeed);

        void SetAds(IEnumerable<IAd> ads);

        void ShowWaitControl(IAsyncOperation asyncOperation);
        void HideWaitControl();

        void ShowSavingWorkspaceControl();
        void HideSavingWorkspaceControl();

        ZendaRia.IZendaRiaStatusBarPanel ZendaRiaStatusBarPanel { get; }

        void SetNewVersionAvailable(string description, System.Action action);
        void ResetNewVersionAvailable();

		/// <summary>
		/// Progress is given as processed and total request counts plus a requested bar count.
		/// </summary>
		void ShowHistoricalRequestsLoadProgress(int processedRequestsCount, int totalRequestsCount, int requestedBarsCount);
		void HideHistoricalRequestsLoadProgress();

        void StartNotify(StatusBarStartNotifyParams statusBarStartNotifyParams);
        void ShowSystemResourcesWarning(InfoLogLevel logLevel, string message);
    }
}
