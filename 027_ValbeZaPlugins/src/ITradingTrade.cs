using System;
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// A position with exit data; ProfitLoss follows OpenProfitLoss while the trade is open.
    /// </summary>
    public interface ITradingTrade : ITradingPosition
    {
        ITradingOrder EntryOrder { get; }

        /// <summary>
        /// The orders the trade holds.
        /// </summary>
        IEnumerable<ITradingOrder> Orders { get; }

        /// <summary>
        /// The trade's id (as shared trades name it).
        /// </summary>
        int TradeId { get; }
        string ExitReason { get; }
        double ExitPrice { get; }
        double AvgExitPrice { get; }
        double ClosedProfitLoss { get; }
        double ClosedProfitLossPercent { get; }
        double ExitAccountSize { get; }
        /// <summary>
        /// Gets always updated Pl togather with <see cref="ITradingTrade"/> load (!). It is COPY of <see cref="OpenProfitLoss"/> when actual. 
        /// </summary>
        double ProfitLoss { get; }
        /// <summary>
        /// The percentage counterpart of ProfitLoss.
        /// </summary>
        double ProfitLossPercent { get; }
        ITradingTradeState PrevState { get; }
        string CommentPreview { get; }

        /// <summary>
        /// The trade's comment, as RTF.
        /// </summary>
        string Comment { get; }
        double Commission { get; }
        long Volume { get; }
        Currencies ExitCurrency { get; }
        string ToSocialNetworkString();
        bool IsAutoFlattened { get; set; }
        DateTime Expiration { get; }
        /// <summary>
        /// Expiration is meaningful only when HasExpiration is true.
        /// </summary>
        bool HasExpiration { get; }
        string Url { get; set; }
        string FAProfile { get; }
        TradingOrderCustomData CustomData { get; }

        string CopiedFromSocialNetwork { get; set; }

        bool IsSharedTrade { get; }

        bool NeedShareToSocialNetwork { get; set; }

        /// <summary>
        /// A copy taken of a trade at one moment rather than the trade as it runs; statistics leave it out.
        /// </summary>
        bool IsSnapshotTrade { get; }
    }
}
