using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Open position with live profit and loss for one account and instrument.
    /// </summary>
    public interface ITradingPosition
    {
        int Id { get; }
        Instrument Instrument { get; }
        TimeFrame TimeFrame { get; }
        string EntryReason { get; }
        double EntryPrice { get; }
        DateTime CreatedDateTime { get; }
        DateTime LastChangeDateTime { get; }
        double Price { get; }

        IAccount Account { get; }
        PositionType OriginType { get; }
        PositionType Type { get; }
        double QuotePrice { get; }
        double OpenProfitLoss { get; }
        double OpenProfitLossPercent { get; }
        int Quantity { get; }
        double Swap { get; }        
        /// <summary>
        /// Computes open profit and loss for any given market price without changing QuotePrice.
        /// </summary>
        double CalculateOpenProfitLoss(double marketPrice, TradePerformanceViewType viewType);

        /// <summary>
        /// While is not valid - does always return 0 on every property  (call QuotePrice to update validity on a market price change)
        /// </summary>
        bool IsValid { get; }
    }
}
