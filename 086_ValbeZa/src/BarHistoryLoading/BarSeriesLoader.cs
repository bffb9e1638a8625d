using System.Threading.Tasks;
using ValbeZa.Plugins;

namespace BarHistoryLoading
{
    /// <summary>
    /// Loads an instrument's bars of one time frame, the given number back from now, through the core's
    /// history manager.
    /// </summary>
    internal sealed class BarSeriesLoader
    {
        private readonly ICore _core;

        public BarSeriesLoader(ICore core, ITimeFrame timeFrame, int barsCount)
        {
            _core = core;
            TimeFrame = timeFrame;
            BarsCount = barsCount;
        }

        public ITimeFrame TimeFrame { get; }

        public int BarsCount { get; }

        public Task<IBarStore> LoadAsync(IInstrument instrument)
        {
            return _core.HistoryManager.GetHistoryAsync(new DatafeedHistoryRequest((Instrument)instrument, TimeFrame, BarsCount));
        }
    }
}
