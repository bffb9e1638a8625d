namespace ValbeZa.Helper.Cache
{
    using ValbeZa.Plugins;
    using System;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// The least of the ATR cache that the history manager (052) calls, while ATRCache.cs stays out of
    /// the build (see the project file): the average true range of the last bars, loaded through the
    /// history manager. Drop this file when ATRCache.cs joins the build.
    /// </summary>
    public sealed partial class ATRCache
    {
        private readonly ICore core;

        public ATRCache(ICore core)
        {
            this.core = core;
        }

        public async Task<double> GetValueAsync(IInstrument instrument, ITimeFrame timeFrame, int period = 20)
        {
            if (instrument.TickSize <= double.Epsilon)
                return 0;

            var bars = await this.core.HistoryManager.GetHistoryAsync(new DatafeedHistoryRequest(instrument, timeFrame, period + 1));
            if (bars == null || bars.Count < 2)
                return 0;

            // True range: the bar's range widened to the previous close.
            var list = bars.OrderBy(b => b.Timestamp).ToList();
            return Enumerable.Range(1, list.Count - 1)
                .Select(i => Math.Max(list[i].High, list[i - 1].Close) - Math.Min(list[i].Low, list[i - 1].Close))
                .Skip(Math.Max(0, list.Count - 1 - period))
                .Average();
        }
    }
}
