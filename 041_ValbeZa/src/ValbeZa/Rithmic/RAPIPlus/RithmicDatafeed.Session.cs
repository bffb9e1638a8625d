using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Datafeeds;
using ValbeZa.Rithmic.RAPIPlus.Runner;
using com.omnesys.rapi;

namespace ValbeZa.Rithmic.RAPIPlus
{
    /// <summary>
    /// The datafeed's session state: the engine, the status and the trace helpers its connection uses.
    /// </summary>
    public sealed partial class RithmicDatafeed
    {
        public const string DatafeedName = "Rithmic";

        private DatafeedConnectionStatus connectionStatus = DatafeedConnectionStatus.Disconnected;
        private EventHandler<LimitsOverflowEventArgs> _limitsOverflow;
        private EventHandler<EventArgs> _connectionStatusChanged;
        private EventHandler<EventArgs> _reconnectRequested;

        private REngine _api;
        private REngine _engine;

        public RithmicDatafeed(IDatafeedManager manager, AccountConnection accountConnection)
            : base(manager, accountConnection)
        {
            Settings = new RithmicSettings(accountConnection?.DatafeedParameters);
            manager?.Datafeeds[DatafeedName] = this;
        }

        public override string Name => DatafeedName;

        public bool IsMDInitialized { get; private set; }

        public bool IsOrderInitialized { get; private set; }

        /// <summary>The brands the connection shows itself under: none of its own.</summary>
        private IEnumerable<ConnectionBrandDescription> EnabledBrands => new ConnectionBrandDescription[0];

        private void SetConnectionStatus(DatafeedConnectionStatus status)
        {
            if (connectionStatus == status)
                return;
            connectionStatus = status;
            _connectionStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Prepares the library's folders before an engine is created.</summary>
        private void InitializeApi()
        {
            Directory.CreateDirectory(Config.LogDirectory);
            Directory.CreateDirectory(Path.Combine(Config.LogDirectory, "Data"));
        }

        /// <summary>
        /// Runs a call into the library, waiting at most <paramref name="timeout"/> ms; its failure is logged
        /// (unless warnings are suppressed) and doesn't leave here, a cancellation does.
        /// </summary>
        private void ExecuteNativeCall(string name, Action call, bool suppressWarnings = false, int timeout = Timeout.Infinite)
        {
            var task = Task.Run(call);
            try
            {
                if (!task.Wait(timeout))
                    TraceException($"{name}: no answer within {timeout} ms");
            }
            catch (AggregateException exception) when (exception.InnerException is OperationCanceledException)
            {
                throw exception.InnerException;
            }
            catch (AggregateException exception)
            {
                if (!suppressWarnings)
                    TraceException($"{name} failed: {exception.InnerException}");
            }
        }

        /// <summary>Forgets the session: the engine and what it had set up.</summary>
        private void Clear()
        {
            _api = null;
            _engine = null;
            IsMDInitialized = false;
            IsOrderInitialized = false;
        }

        private void ClearState()
        {
            if (_engine != null)
                _engine.loginComplete -= EngineOnLoginComplete;
            Clear();
        }

        private void TraceInfoAscii(string banner) => TraceInfo(banner);

        private void TraceInfo(string message, params object[] args)
        {
            Core?.Log?.Info(InfoLogLevel.Info, DatafeedName, args.Length == 0 ? message.Replace("{", "{{").Replace("}", "}}") : message, args);
        }

        private void TraceException(string message)
        {
            Core?.Log?.Info(InfoLogLevel.Error, DatafeedName, "{0}", message);
        }

        /// <summary>The folders the library writes to.</summary>
        private static class Config
        {
            public static string LogDirectory => Path.Combine(ValbeZa.Plugins.Core.Instance?.GetLogsDirectory() ?? Path.GetTempPath(), "Rithmic");

            public const string DatafeedName = RithmicDatafeed.DatafeedName;

            /// <summary>What the Id of a position that no trading connection routes ends in (positions copied from another trader).</summary>
            public const string RithmicOrderSymbolsPostFixForCopyTradingPositions = "Copy";

            /// <summary>Days back the broker serves intraday bars and ticks: the sixty and thirty days the history requests are cut to.</summary>
            public const int HistoryLimitDaysIntraday = 60;
            public const int HistoryLimitDays = 30;

            public static string DatafeedDirectory => Path.Combine(ValbeZa.Plugins.Core.Instance?.GetDataDirectory() ?? Path.GetTempPath(), "Datafeeds");
        }
    }
}
