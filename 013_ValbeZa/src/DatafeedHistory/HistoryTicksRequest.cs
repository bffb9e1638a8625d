/*
 * Holds one historical tick request for an instrument: time range, tick cap, callback and a buffer
 * for received ticks.
 */
using System;
using ValbeZa.Plugins;
using jVwwCFQBDOlR43IIhR;
#nullable disable
namespace DatafeedHistory
{
  internal sealed class HistoryTicksRequest : DatafeedRequestBase
  {
    /// <summary>
    /// Mutable, unlike the readonly fields below, which only the constructor can set.
    /// </summary>
    public int PendingCount;
    public readonly int MaxTickCount;
    public readonly DateTime FromTime;
    public readonly DateTime ToTime;
    public readonly DatafeedHistoryTicksCallback TicksCallback;
    public readonly DatafeedTicksData ReceivedTicks;

    public HistoryTicksRequest(int maxTickCount, Instrument instrument, DateTime fromTime, DateTime toTime, DatafeedHistoryTicksCallback callback)
    {
    }
  }
}
