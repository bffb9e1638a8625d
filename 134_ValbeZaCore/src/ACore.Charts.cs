using System;
using ValbeZa.Plugins;

namespace ValbeZa.Core
{
    /// <summary>
    /// The chart context of the core: the chart in front, as the chart manager holds it.
    /// </summary>
    public partial class ACore
    {
        public IBarsData BarsData { get { return ChartBarsData.Of(ChartManager); } }

        public int DataSeriesToAttach { get { return 0; } }

        public DateTime GetBarTime(ITimeFrame timeFrame, int barIndex)
        {
            var bars = BarsData?[DataSeriesToAttach]?.LoadData(null);
            return bars != null && barIndex >= 0 && barIndex < bars.Count
                ? bars[barIndex].Timestamp
                : timeFrame.Truncate(DateTime.Now, Instrument);
        }

        public IInstrument Instrument { get { return BarsData?.Instrument; } }

        public ITimeFrame TimeFrame { get { return BarsData?.TimeFrame; } }

        public string BarType { get { return BarsData?.BarType; } }
    }
}
