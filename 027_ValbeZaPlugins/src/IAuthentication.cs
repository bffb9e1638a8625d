using System;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Plugins.Configuration;
using ValbeZa.Plugins.TelteNor;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// The outcome of the start's authentication (the licence step) and the request to end the session.
    /// </summary>
    public interface IAuthentication
    {
        /// <summary>
        /// Raised once the licence step has its final status (accepted, refused or not reached).
        /// </summary>
        event EventHandler FinalStatus;

        /// <summary>
        /// Raised when the application is about to close its session.
        /// </summary>
        event EventHandler DisconnectRequest;
    }

    /// <summary>
    /// The core's events of its services.
    /// </summary>
    public interface IEventManager
    {
        /// <summary>
        /// The main-service session's connection status changed.
        /// </summary>
        event EventHandler<EventArgs<TelteNorConnectionStatus>> ServiceConnectionStatusChanged;
    }

    /// <summary>
    /// The program's part of the client configuration.
    /// </summary>
    public interface IValbeZaOptions
    {
        /// <summary>
        /// Null until the client configuration is loaded.
        /// </summary>
        ValbeZaConfiguration Value { get; }

        /// <summary>
        /// The program's folder, with its closing separator (the quick trader's button images stand under it).
        /// </summary>
        string ProgramFilesPath { get; }

        Task WaitUntilLoadAsync(CancellationToken cancellationToken);
    }

    /// <summary>
    /// Facts about the running program.
    /// </summary>
    public interface IValbeZaInfo
    {
        Task<Version> GetVersion();
    }

    /// <summary>
    /// How IStorage.GetFromUrl takes a file: the cached copy while it is younger than the given age, else
    /// downloaded again; or always downloaded.
    /// </summary>
    public enum IStorageRetrieveMethod
    {
        CacheElseRefresh,
        Refresh
    }

    /// <summary>
    /// The core's file cache of downloaded resources.
    /// </summary>
    public interface IStorage
    {
        /// <summary>
        /// The path of the local copy of the resource at url.
        /// </summary>
        Task<string> GetFromUrl(string url, IStorageRetrieveMethod method, TimeSpan maxAge);
    }
}
