/*
 * Carries one trade's details in settable properties: time frame, entry and exit reasons, a
 * comment preview, exit state, two exit prices and volume.
 */
namespace ValbeZa.Plugins
{
    public class TradeChangeParams
    {
        public TimeFrame TimeFrame { get; set; }

        public string EntryReason { get; set; }

        public string ExitReason { get; set; }

        public string CommentPreview { get; set; }

        public ITradingTradeState ExitState { get; set; }

        public double CumulatedExitPrice { get; set; }

        public double ExitPrice { get; set; }

        /// <summary>
        /// Volume is a long, while DatafeedPosition.Quantity is an int.
        /// </summary>
        public long Volume { get; set; }

        public TradeChangeParams()
        {
        }

        public TradeChangeParams(ITradingTrade trade)
        {
        }
    }
}
