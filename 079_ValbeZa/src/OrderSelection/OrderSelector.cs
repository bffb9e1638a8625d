/*
 * Keeps order tracking state in three lists: entries pairing an owner with a tracked order,
 * trading orders, and market order reporters. Every predicate here returns true for any argument,
 * so each order and state counts as matched and included, and the skip checks ask for each one to
 * be skipped.
 */
namespace OrderSelection
{
    using System.Collections.Generic;

    using ValbeZa.Plugins;

    using InteractiveBrokersDatafeed;
    using Market.Data;
    using Registry.Symbols;
    using Reporting.Converters;
    using Trading.Tracking;

    internal partial class OrderSelector
    {
        private readonly List<OrderEntry> entries;
        private readonly List<ITradingOrder> orders;
        private readonly List<MarketOrderReporter> reporters;
        private readonly SymbolRegistry symbolRegistry;

        public OrderSelector(TwsDatafeed datafeed)
        {
            // All three lists start empty, so reading them right after construction never meets
            // null.
            this.entries = new List<OrderEntry>();
            this.orders = new List<ITradingOrder>();
            this.reporters = new List<MarketOrderReporter>();
        }

        /// <summary>
        /// Accepts any order, even null, because the body never reads its argument.
        /// </summary>
        public bool MatchOrder(ITradingOrder order) => true;

        public bool ShouldIncludeOrder(ITradingOrder order) => true;

        public bool MatchOrderState(OrderStateInfo stateInfo) => true;

        /// <summary>
        /// Always reports success with skipProcessing set to true, so a caller that follows the
        /// flag skips every state.
        /// </summary>
        private bool tryGetSkipProcessingFlag(OrderStateInfo stateInfo, out bool skipProcessing)
        {
            skipProcessing = true;
            return true;
        }

        private void getSkipProcessingFlag(OrderStateInfo stateInfo)
        {
        }

        public void AssignIdentity(string orderNumber, string status)
        {
        }

        private bool applyOrderNumberChange(OrderStateInfo stateInfo)
        {
            return true;
        }

        private bool shouldSkipProcessing2(OrderStateInfo stateInfo)
        {
            return true;
        }

        private bool shouldSkipProcessing4(ITradingOrder order)
        {
            return true;
        }

        private bool shouldSkipProcessing5(ITradingOrder order)
        {
            return true;
        }

        /// <summary>
        /// Pairs a tracked order with the owner it belongs to. Both are public fields and stay null
        /// until assigned.
        /// </summary>
        private class OrderEntry
        {
            public EntryOwner Owner;
            public TrackedOrder OrderItem;
        }
    }
}
