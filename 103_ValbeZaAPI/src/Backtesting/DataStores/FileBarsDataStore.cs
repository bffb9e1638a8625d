using System;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.API.Backtesting.DataStores
{
    /// <summary>
    /// Хранилище баров, читающее сохраненный ранее файл. 
    /// </summary>
    internal sealed partial class FileBarsDataStore : BarsDataStoreBase
    {
        private readonly string _filePath;
        private readonly IInstrument _instrument;
        private readonly ITimeFrame _timeFrame;

        protected override void ProcessRequest(DatafeedHistoryRequest dfRequest)
        {
            CheckArgument.NotNullOrWhiteSpace("dfRequest.DatafeedId", dfRequest.DatafeedId);
            // This store reads one file, so it serves only the instrument and time frame it was
            // built for.
            if (dfRequest.Instrument != _instrument)
                throw new ArgumentException($"Can not work with multiple instruments: " +
                                            $"requested {dfRequest.Instrument}, supported {_instrument}");

            if (dfRequest.Periodicity != _timeFrame)
                throw new ArgumentException($"Can not work with multiple periodicities: " +
                                            $"requested {dfRequest.Periodicity}, supported {_timeFrame}");
            // Reading starts once, in the background, so the caller is not blocked by file
            // loading.
            if (!_started)
                Task.Run(() => { Start(dfRequest); });
        }

        private Stream OpenFileStream()
        {
            var fileStream = new FileStream(_filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            var extension = Path.GetExtension(_filePath) ?? String.Empty;
            // The extension test ignores case, so ".GZ" files are also decompressed; a path with
            // no extension is read as plain text.
            return String.Equals(extension, ".gz", StringComparison.OrdinalIgnoreCase)
                ? new GZipStream(fileStream, CompressionMode.Decompress, false)
                : fileStream;
        }

        internal static DateTimeRange GetFileDateRange(string filePath, ICore core)
        {
            // The reader is opened only to read its start and end times and is disposed right
            // after.
            using (var reader = new CsvTickFileReader(filePath, null, core))
            {
                return new DateTimeRange(reader.StartTime, reader.EndTime);
            }
        }
    }
}
