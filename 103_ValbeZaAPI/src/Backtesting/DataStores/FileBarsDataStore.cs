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
        private volatile bool _started;

        /// <summary>
        /// A store of the bars of one instrument and time frame in a CSV file (or a gzipped one, .gz).
        /// </summary>
        public FileBarsDataStore(ICore core, string filePath, IInstrument instrument, ITimeFrame timeFrame)
            : base(core)
        {
            _filePath = filePath;
            _instrument = instrument;
            _timeFrame = timeFrame;
        }

        protected override void ProcessRequest(DatafeedHistoryRequest dfRequest)
        {
            // This store reads one file, so it serves only the instrument and time frame it was
            // built for.
            if (dfRequest.Instrument != _instrument)
                throw new ArgumentException($"Can not work with multiple instruments: " +
                                            $"requested {dfRequest.Instrument}, supported {_instrument}");

            if (!Equals(dfRequest.TimeFrame, _timeFrame))
                throw new ArgumentException($"Can not work with multiple periodicities: " +
                                            $"requested {dfRequest.TimeFrame}, supported {_timeFrame}");
            // Reading starts once, in the background, so the caller is not blocked by file
            // loading.
            if (!_started)
                Task.Run(() => { Start(dfRequest); });
        }

        /// <summary>
        /// Reads the file's bars and hands them on as the request's bars; a file that can't be read fails the loading.
        /// </summary>
        private void Start(DatafeedHistoryRequest dfRequest)
        {
            _started = true;
            try
            {
                ProcessBars(dfRequest, ReadBars());
            }
            catch (Exception exc)
            {
                OnError(exc);
            }
        }

        internal static Stream OpenFileStream(string filePath)
        {
            var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            var extension = Path.GetExtension(filePath) ?? String.Empty;
            // The extension test ignores case, so ".GZ" files are also decompressed; a path with
            // no extension is read as plain text.
            return String.Equals(extension, ".gz", StringComparison.OrdinalIgnoreCase)
                ? new GZipStream(fileStream, CompressionMode.Decompress, false)
                : fileStream;
        }

        internal static DateTimeRange GetFileDateRange(string filePath, ICore core)
        {
            // The file is read only for its first and last bar times.
            var bars = new FileBarsDataStore(core, filePath, null, null).ReadBars();
            return bars.Count == 0 ? DateTimeRange.Empty : new DateTimeRange(bars[0].Timestamp, bars[bars.Count - 1].Timestamp);
        }

        private System.Collections.Generic.IList<Bar> ReadBars()
        {
            using (var stream = OpenFileStream(_filePath))
                return new CsvBarsParser().Parse(stream);
        }
    }
}
