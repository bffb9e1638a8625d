/*
 * GUI control for requesting a datafeed account: it can show a disclaimer, produce connection
 * parameters asynchronously under a cancellation token, prefill its fields from an existing
 * connection, and read the login and password back out of the parameters it produced.
 */
namespace ValbeZa.Plugins
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    #endregion

    public interface IDatafeedAccountRequestControl : IControl
    {
        #region Public Functions

        /// <summary>
        /// Shows the disclaimer.
        /// </summary>
        bool ShowDisclaimer();

        /// <summary>
        /// Requests the account.
        /// </summary>
        /// <param name="cancelationToken"></param>
        /// <returns></returns>
        Task<DatafeedConnectParameters> RequestAccountAsync(CancellationToken cancelationToken);

        void SetUpDefaults(AccountConnection connection);

        /// <summary>
        /// Like SetUpDefaults, but also receives a user name and password to fill in.
        /// </summary>
        void SetUpDefaultFields(AccountConnection connection, string userName, string password);

        Task PerformMaintanceActionsAsync(CancellationToken cancelationToken);

        void FillData(Dictionary<ExternalAccountRequestField, string> map);

        string GetAccountPassword(DatafeedConnectParameters parameters);
        string GetAccountLogin(DatafeedConnectParameters parameters);

        #endregion
    }
}
