/*
 * Describes one historical-tick request, with its instrument, time range, tag, contract and tick
 * list. Only the id is set, through the base constructor.
 */
using System;
using System.Collections.Generic;
using GF.Api.Contracts;

using ValbeZa.Plugins;
using GFRequests;

namespace GFPendingRequests
{
  /// <summary>
  /// The readonly fields are not assigned here, so each keeps its default: null, or
  /// DateTime.MinValue for the times.
  /// </summary>
  internal sealed class HistoricalTicksRequest : GFRequestBase
  {
    public readonly Instrument Instrument;
    public readonly DateTime FromTime;
    public readonly DateTime ToTime;
    public readonly object Tag;
    public readonly IContract Contract;
    public readonly List<GF.Api.Subscriptions.Ticks.Tick> Ticks;

    public HistoricalTicksRequest(int id) : base(id)
    {
    }
  }
}
