/*
 * Describes one trade state as read-only values: entry and exit time, reason and price, side,
 * quantity, closed profit and loss, commission, and profit in currency, percent and points, tied
 * to its trade, instrument, time frame and account. Only Url is settable.
 */
using System;

namespace ValbeZa.Plugins
{
    public interface ITradeState
    {
        int Id { get; }
        ITrade Trade { get; }
        IInstrument Instrument { get; }
        ITimeFrame TimeFrame { get; }
        DateTime EntryTimestamp { get; }
        string EntryReason { get; }
        double EntryPrice { get; }

        DateTime ExitTimestamp { get; }
        string ExitReason { get; }
        double ExitPrice { get; }

        double Price { get; }
        PositionType Type { get; }

        int Quantity { get; }
        double ClosedProfitLoss { get; }
        double Commission { get; }

        IAccount Account { get; }
        string Url { get; set; }

        double ProfitCurrency { get; }
        double ProfitPercent { get; }
        double ProfitPoints { get; }
    }
}
