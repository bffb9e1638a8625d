using System;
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
        /// writes its own file, e.g. log/20240101_120000_Feed_suffix.log.
        /// </summary>
        public ApiLog(IDatafeed datafeed, string fileNameSuffix)
        {
            _datafeed = datafeed;
            _logger = null;
            _core = _datafeed.Core;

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
            Datafeed_DatafeedDisconnected(null, null);
            _datafeed.Disconnected += Datafeed_DatafeedDisconnected;
        }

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

        private void WriteLogFileHeader()
        {
            string retval = $"{_datafeed.GetDatafeedPluginName()} v{_datafeed.GetPluginVersion()}{Environment.NewLine}" +
            
                $"Shell specifiction: {_datafeed.GetShellSpecificationName()} v{_datafeed.GetShellSpecificationVersion()}{Environment.NewLine}" +
                $"Datafeed shell version (C# porting): {_core.Datafeeds.ShellVersion}{Environment.NewLine}" +
                $"Datafeed schema version: {_datafeed.SCHEMA_VERSION}{Environment.NewLine}{Environment.NewLine}";

            _core.Log.Write(retval, LogPath, true, false, false);
        }

        public void TraceWithDumper(string format, object obj, int maxInnerObjectsLevel = 1)
        {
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

                string logMessage = $"{Clock.UtcNow.ToLocalDateTime().ToFormattedString()}: {string.Format(format, args)}";
                _core.Log.Write(logMessage, LogPath, true, false, false);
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
        }
    }
}
