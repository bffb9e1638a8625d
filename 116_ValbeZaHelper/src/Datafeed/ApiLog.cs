using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.Helper.Datafeed
{
    public class ApiLog
    {
        private bool enabled = true;
        private readonly IDatafeed _datafeed;
        private bool initOnce = false;
        private readonly ILogger _logger;
        private bool traceEnabled = false;
        private bool wasDisconnected;
        private readonly ICore _core;

        public readonly string LogPath;

        public bool Enabled
        {
            get => enabled;
            set => enabled = value;
        }

        public ApiLog(IDatafeed datafeed)
            : this(datafeed, null)
        {
        }

        /// <summary>
        /// The file name takes the local start time plus the feed's safe name, so each instance
        /// writes its own file, e.g. &lt;logs&gt;/log/20240101_120000_Feed_suffix.log. Tracing is on
        /// when the settings force the API log.
        /// </summary>
        public ApiLog(IDatafeed datafeed, string fileNameSuffix)
        {
            _datafeed = datafeed;
            _logger = null;
            _core = _datafeed.DatafeedManager.Core;
            traceEnabled = _core.Settings?.ForceEnableApiLog == true;

#if UNRESOLVED_API // Clock, IDatafeed.SafeName, ILog.CheckAndCreateDirectory and the Disconnected event stand nowhere
            string date = Clock.UtcNow.ToLocalDateTime().ToFormattedString(
                dateTimePattern: "yyyyMMdd_HHmmss"
            );

            string fileName = $"{date}_{datafeed.SafeName()}";

            if (!string.IsNullOrWhiteSpace(fileNameSuffix))
                fileName += $"_{fileNameSuffix}";

            string shortFilePath = "log";

            _core.Log.CheckAndCreateDirectory(shortFilePath);
            LogPath = $"{shortFilePath}/{fileName}.log";

            // Called once straight away so the header is written at start and the handlers are
            // armed for the first disconnect.
            Datafeed_DatafeedDisconnected(null, (EventArgs)null);
#else
            string date = DateTime.Now.ToString("yyyyMMdd_HHmmss");

            string safeName = new string((datafeed.Name ?? datafeed.GetType().Name).Select(c => char.IsLetterOrDigit(c) || c == '-' || c == '.' ? c : '_').ToArray());
            string fileName = $"{date}_{safeName}";

            if (!string.IsNullOrWhiteSpace(fileNameSuffix))
                fileName += $"_{fileNameSuffix}";

            string shortFilePath = Path.Combine(_core.GetLogsDirectory(), "log");

            Directory.CreateDirectory(shortFilePath);
            LogPath = Path.Combine(shortFilePath, fileName + ".log");

            // Called once straight away so the header is written at start; each reconnect after a
            // disconnect writes a fresh one.
            Datafeed_DatafeedDisconnected(null, null);
            _datafeed.ConnectionStatusChanged += Datafeed_ConnectionStatusChanged;
#endif
        }

#if UNRESOLVED_API // IDatafeed has no Disconnected or Reconnected event
        /// <summary>
        /// On disconnect, swaps to listening for Reconnected so that only the next reconnect writes
        /// a fresh header.
        /// </summary>
        private void Datafeed_DatafeedDisconnected(object sender, DatafeedDisconnectedEventArgs e)
        {
            _datafeed.Disconnected -= Datafeed_DatafeedDisconnected;
            _datafeed.Reconnected += Datafeed_DatafeedDisconnected;
        }

        /// <summary>
        /// On reconnect, or at construction, rearms the Disconnected handler and marks the
        /// reconnect in the file with a new header.
        /// </summary>
        private void Datafeed_DatafeedDisconnected(object sender, EventArgs e)
        {
            _datafeed.Disconnected += Datafeed_DatafeedDisconnected;
            _datafeed.Reconnected -= Datafeed_DatafeedDisconnected;
            WriteLogFileHeader();
        }
#else
        /// <summary>
        /// A disconnect arms the header for the next connect.
        /// </summary>
        private void Datafeed_ConnectionStatusChanged(object sender, EventArgs e)
        {
            if (_datafeed.ConnectionStatus == DatafeedConnectionStatus.Connected)
            {
                if (wasDisconnected)
                    Datafeed_DatafeedDisconnected(sender, e);
            }
            else if (_datafeed.ConnectionStatus == DatafeedConnectionStatus.Disconnected || _datafeed.ConnectionStatus == DatafeedConnectionStatus.ConnectionLost)
                wasDisconnected = true;
        }

        /// <summary>
        /// On reconnect, or at construction, marks the (re)connect in the file with a new header.
        /// </summary>
        private void Datafeed_DatafeedDisconnected(object sender, EventArgs e)
        {
            wasDisconnected = false;
            WriteLogFileHeader();
        }
#endif

        private void WriteLogFileHeader()
        {
#if UNRESOLVED_API // the datafeed's plug-in and shell versions, its schema version and ILog.Write stand nowhere
            string retval = $"{_datafeed.GetDatafeedPluginName()} v{_datafeed.GetPluginVersion()}{Environment.NewLine}" +
            
                $"Shell specifiction: {_datafeed.GetShellSpecificationName()} v{_datafeed.GetShellSpecificationVersion()}{Environment.NewLine}" +
                $"Datafeed shell version (C# porting): {_core.Datafeeds.ShellVersion}{Environment.NewLine}" +
                $"Datafeed schema version: {_datafeed.SCHEMA_VERSION}{Environment.NewLine}{Environment.NewLine}";

            _core.Log.Write(retval, LogPath, true, false, false);
#else
            var manager = _datafeed.DatafeedManager;
            string retval = $"{manager.Name} v{manager.GetType().Assembly.GetName().Version}{Environment.NewLine}" +
                $"Datafeed: {_datafeed.Name}{Environment.NewLine}{Environment.NewLine}";

            File.AppendAllText(LogPath, retval);
#endif
        }

        /// <summary>
        /// Traces the object written out as JSON, its inner objects down to the given level.
        /// </summary>
        public void TraceWithDumper(string format, object obj, int maxInnerObjectsLevel = 1)
        {
            if (!Enabled || !traceEnabled)
                return;

            try
            {
                Trace(format, DumpObject(obj, maxInnerObjectsLevel));
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        private static string DumpObject(object obj, int maxInnerObjectsLevel)
        {
            if (obj == null)
                return "null";
            var serializer = JsonSerializer.Create(new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
            return Limit(JToken.FromObject(obj, serializer), maxInnerObjectsLevel).ToString(Formatting.None);
        }

        /// <summary>
        /// Objects and arrays nested deeper than the level are written as "...".
        /// </summary>
        private static JToken Limit(JToken token, int level)
        {
            if (token is JObject || token is JArray)
            {
                if (level < 0)
                    return "...";
                if (token is JObject obj)
                    return new JObject(obj.Properties().Select(p => new JProperty(p.Name, Limit(p.Value, level - 1))));
                return new JArray(((JArray)token).Select(t => Limit(t, level - 1)));
            }

            return token;
        }

        public void Trace(string format, params object[] args)
        {
            try
            {
                // Tracing writes nothing unless both Enabled and traceEnabled are true;
                // traceEnabled starts false.
                if (!Enabled || !traceEnabled)
                    return;

                // The header is written before the first trace line, even when the constructor has
                // already written one.
                if (!initOnce)
                {
                    WriteLogFileHeader();
                    initOnce = true;
                }

#if UNRESOLVED_API // Clock and ILog.Write stand nowhere
                string logMessage = $"{Clock.UtcNow.ToLocalDateTime().ToFormattedString()}: {string.Format(format, args)}";
                _core.Log.Write(logMessage, LogPath, true, false, false);
#else
                string logMessage = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}: {string.Format(format, args)}";
                File.AppendAllText(LogPath, logMessage + Environment.NewLine);
#endif
            }
            catch (Exception ex)
            {
                // Errors from a bad format string or a log write are passed to LogException and
                // are never thrown to the caller.
                LogException(ex);
            }
        }

        private void LogException(Exception ex)
        {
            _datafeed.DatafeedManager.LogException(ex);
        }
    }
}
