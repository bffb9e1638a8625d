/*
 * Positions datafeed that raises an event when a position's profit or loss changes.
 */
using System;

namespace ValbeZa.Plugins
{
    public interface IDatafeedPositionProfitLossUpdater : IDatafeedPositions
    {
        event EventHandler<PositionProfitLossChangedEventArgs> PositionProfitLossChanged;
    }
}
