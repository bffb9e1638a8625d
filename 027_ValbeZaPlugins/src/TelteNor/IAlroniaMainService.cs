/*
 * Client of the main server service. It covers the connection status and its change event, the
 * signed-in account, server messages, products and licences, configuration, mobile notifications,
 * log and commission collector uploads, support zip uploads and private labels, plus the sentiment
 * sub-service. Some calls report through AsyncOperationResultHandler callbacks; others return
 * Tasks, and most of those take a CancellationToken.
 */
using ValbeZa.Plugins.TelteNor.CommissionCollector;
using ValbeZa.Plugins.TelteNor.Econob;
using ValbeZa.Plugins.TelteNor.LogCollector;
using ValbeZa.Server.DataModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace ValbeZa.Plugins.TelteNor
{
    public interface IAlroniaMainService
    {
        /// <summary>
        /// Carries a TelteNorConnectionStatus; the ConnectionStatus property gives the current
        /// value at any time.
        /// </summary>
        event EventHandler<EventArgs<TelteNorConnectionStatus>> ConnectionStatusChanged;

        event EventHandler<EventArgs<IActivationMessage>> ActivationMessageCome;

        /// <summary>
        /// This event and MessageStatusChanged both carry an IServerMessage, the type that
        /// MarkMessageAsReaded and PostponeMessage take.
        /// </summary>
        event EventHandler<EventArgs<IServerMessage>> MessageCome;

        event EventHandler<EventArgs<IServerMessage>> MessageStatusChanged;

        IAlroniaEconobService EconobSubService { get; }

        bool IsSessionInfoSent { get; }

        TelteNorConnectionStatus ConnectionStatus { get; }

        IUserEx Account { get; }

        void SentActivationMessage(string activationKey, string targetComputerId, string details);

        void MarkMessageAsReaded(IServerMessage msg);

        void PostponeMessage(IServerMessage msg);

        IEnumerable<IServerMessage> GetLastMessages(DateTime startDt, int maxCount);

        void GetMyProductsAsync(AsyncOperationResultHandler<IEnumerable<ILicensedProductDesc>> onLoaded);

        void CheckNewProductNameAsync(string productName, AsyncOperationResultHandler<bool> onCheck);

        void RequestTrialLicense(AsyncOperationResultHandler<bool> onFinish);

        void GetConfigurationAsync(string name, AsyncOperationResultHandler<string> onConfigurationLoaded);

        /// <summary>
        /// Only the target and the body are required: expiry defaults to null, queueNotification to
        /// true and onComplete to null.
        /// </summary>
        void SendMobileNotification(IMobileNotifierDesc target, MobileNotificationBodyTemplate notification, DateTime? expiry = null, bool queueNotification = true, AsyncOperationResultHandler onComplete = null);

        /// <summary>
        /// Log collector calls read the state, upload data and fetch the ignore list; each of the
        /// three takes a CancellationToken.
        /// </summary>
        Task<LogsCollectorState> GetLogCollectorStateAsync(CancellationToken cancellationToken);

        Task UploadLogCollectorData(LogsCollectorUploadData data, CancellationToken cancellationToken);

        Task<IEnumerable<LogsCollectorIgnoreDesc>> GetLogCollectorIgnoredData(CancellationToken cancellationToken);

        /// <summary>
        /// Commission collector state is requested per IAccount.
        /// </summary>
        Task<CommissionCollectorState> GetCommissionCollectorStateAsync(IAccount account, CancellationToken cancellationToken);

        Task UploadCommissionCollectorData(CommissionCollectorUploadData data, CancellationToken cancellationToken);

        Task UploadZipFileToSupportAsync(Stream data);


        Task<string> GetPrivateLabelAsync(string name, int type, CancellationToken cancellationToken);

        void UpdateInstalledPackages(List<string> packageKeys);
    }
}
