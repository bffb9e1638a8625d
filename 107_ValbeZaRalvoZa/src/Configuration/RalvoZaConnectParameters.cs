using System;
using System.IO;
using ValbeZa.Plugins;
using ValbeZa.RalvoZa.Configuration;

namespace ValbeZa.RalvoZa
{
    /// <summary>
    /// The feed's connect parameters, read from the connection's parameters by name.
    /// </summary>
    public class RalvoZaConnectParameters : DatafeedConnectParameters
    {
        public RalvoZaConnectParameters(DatafeedConnectParameters parameters)
        {
            foreach (var item in parameters)
                this[item.Key] = item.Value;
            ConnectionSettings = new RalvoZaConnectionSettings(GetAsString("TraceFile"));
        }

        public ConnectionType ConnectionType => Enum.TryParse(GetAsString(nameof(ConnectionType)), out ConnectionType type) ? type : ConnectionType.Default;

        public CandlePriceType CandlesPriceType => Enum.TryParse(GetAsString(nameof(CandlesPriceType)), out CandlePriceType type) ? type : CandlePriceType.Last;

        public bool RecalculateCandlesLogOnConnection => GetAsBool(nameof(RecalculateCandlesLogOnConnection), false);

        public bool RecalculateCandlesDaylyOnConnection => GetAsBool(nameof(RecalculateCandlesDaylyOnConnection), false);

        public RalvoZaConnectionSettings ConnectionSettings { get; }
    }

    /// <summary>
    /// The feed's trace file: with a file named, each traced API call is added to it as a line.
    /// </summary>
    public class RalvoZaConnectionSettings
    {
        private readonly string _traceFile;

        public RalvoZaConnectionSettings(string traceFile)
        {
            _traceFile = traceFile;
        }

        public bool EnableDataFeedTraceFile => !string.IsNullOrEmpty(_traceFile);

        public void WriteTraceS(string message)
        {
            File.AppendAllText(_traceFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ") + message + Environment.NewLine);
        }
    }
}
