/*
 * Describes one stored state of a trade, linked by TradeId rather than by object: entry and exit
 * time, reason and price, exit account size and currency, side, quantity, closed profit and loss
 * as an amount and a percent, commission and account. Url, TradeCommentPreview and Swap are
 * settable, and Statistics with NeedsUpdateStatistic pairs with
 * ITradingManager.AsyncUpdateStatistic.
 */
using System;

namespace ValbeZa.Plugins
{
    public interface ITradingTradeState
    {
        int Id { get; }
        int TradeId { get; }
        Instrument Instrument { get; }
        TimeFrame TimeFrame { get; }
        DateTime EntryTimestamp { get; }
        string EntryReason { get; }
        double EntryPrice { get; }
        DateTime ExitTimestamp { get; }
        string ExitReason { get; }
        double ExitPrice { get; }
        double ExitAccountSize { get; }

        double AvgExitPrice { get; }
        double Price { get; }
        PositionType Type { get; }
        int Quantity { get; }
        double ClosedProfitLoss { get; }
        double ClosedProfitLossPercent { get; }
        double Commission { get; }
        Currencies ExitCurrency { get; }
        IAccount Account { get; }
        string Url { get; set; }
        string TradeCommentPreview { get; set; }
        double Swap { get; set; }

        ITradeStateStatistics Statistics { get; }

        bool NeedsUpdateStatistic { get; }
    }
}
