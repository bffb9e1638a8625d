namespace ValbeZa.Plugins
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Host for account request controls; provides download, installation and mapping import steps,
    /// all cancellable.
    /// </summary>
    public interface IDatafeedAccountRequestControlHost : IControlHost
    {
        bool IsOperationCancelled { get; }

        AccountConnection AccountConnection { get; }

        /// <summary>
        /// Returns the local path of the downloaded file.
        /// </summary>
        Task<string> DownloadFileAsync(Uri downloadUri, string fileGuiName, CancellationToken cancellationToken);

        Task InstallApplicationAsync(string installerPath, string arguments, string installerGuiName, CancellationToken cancellationToken);

        /// <summary>
        /// Sets the up work space for datafeeds that needs their os based load handlers. For example,
        /// fxcm.
        /// </summary>
        /// <param name="datafeedName">Name of the datafeed.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns></returns>
        Task SetUpWorkspace(string datafeedName, CancellationToken cancellationToken);

        /// <summary>
        /// Imports instrument mappings for the given provider after an account is obtained.
        /// </summary>
        Task ImportInstrumentsMappingsAsync(IDatafeedManager provider, CancellationToken cancelationToken);
    }
}
