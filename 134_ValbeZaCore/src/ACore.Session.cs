using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;
using ValbeZa.Plugins.TelteNor;

namespace ValbeZa.Core
{
    public partial class ACore
    {
        private SessionServices _sessionServices;

        private SessionServices Session { get { return _sessionServices ?? (_sessionServices = new SessionServices(this)); } }

        public IAuthentication Authentication { get { return Session; } }

        public IEventManager EventManager { get { return Session; } }

        public IValbeZaOptions Options { get { return Session; } }

        public IValbeZaInfo ValbeZaInfo { get { return Session; } }

        public IStorage Storage { get { return Session; } }

        /// <summary>
        /// The session's view of the core: the licence step's outcome and the end of the session, the
        /// main-service session's status, the program's part of the client configuration, its version and
        /// the download cache (the data directory's Cache folder).
        /// </summary>
        private sealed class SessionServices : IAuthentication, IEventManager, IValbeZaOptions, IValbeZaInfo, IStorage
        {
            private static readonly HttpClient Http = new HttpClient();
            private readonly ACore _core;

            public SessionServices(ACore core)
            {
                _core = core;
                core._session.ConnectionStatusChanged += (s, e) => Task.Run(() => ServiceConnectionStatusChanged?.Invoke(this, e));
            }

            /// <summary>
            /// Raised on a pool thread, as is ServiceConnectionStatusChanged: a handler that waits for the client
            /// configuration (async void) then belongs to no caller's synchronization context, which would wait
            /// for it (a test's does) while no configuration comes.
            /// </summary>
            public event EventHandler FinalStatus;

            public event EventHandler DisconnectRequest;

            public event EventHandler<EventArgs<TelteNorConnectionStatus>> ServiceConnectionStatusChanged;

            internal void RaiseFinalStatus()
            {
                Task.Run(() => FinalStatus?.Invoke(_core, EventArgs.Empty));
            }

            internal void RaiseDisconnectRequest()
            {
                DisconnectRequest?.Invoke(_core, EventArgs.Empty);
            }

            /// <summary>
            /// An empty part while no client configuration has come (its callers read its members at once).
            /// </summary>
            public ValbeZaConfiguration Value { get { return _core._configurationManager.GetConfiguration()?.ValbeZa ?? new ValbeZaConfiguration(); } }

            /// <summary>
            /// The program's folder, with its closing separator.
            /// </summary>
            public string ProgramFilesPath { get { return AppDomain.CurrentDomain.BaseDirectory; } }

            /// <summary>
            /// Ends when the client configuration has come, or quietly when the waiter gives up (cancels).
            /// </summary>
            public async Task WaitUntilLoadAsync(CancellationToken cancellationToken)
            {
                while (_core._configurationManager.GetConfiguration() == null && !cancellationToken.IsCancellationRequested)
                    await Task.Delay(100).ConfigureAwait(false);
            }

            public Task<Version> GetVersion()
            {
                return Task.FromResult((Assembly.GetEntryAssembly() ?? typeof(ACore).Assembly).GetName().Version);
            }

            public async Task<string> GetFromUrl(string url, IStorageRetrieveMethod method, TimeSpan maxAge)
            {
                var directory = Path.Combine(_core.GetDataDirectory(), "Cache");
                Directory.CreateDirectory(directory);
                var path = Path.Combine(directory, Uri.EscapeDataString(url));
                if (method == IStorageRetrieveMethod.CacheElseRefresh && File.Exists(path) && DateTime.UtcNow - File.GetLastWriteTimeUtc(path) < maxAge)
                    return path;

                var bytes = await Http.GetByteArrayAsync(url).ConfigureAwait(false);
                File.WriteAllBytes(path, bytes);
                return path;
            }
        }
    }
}
