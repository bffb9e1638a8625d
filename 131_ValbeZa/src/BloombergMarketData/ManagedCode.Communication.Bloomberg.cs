/*
 * Declares a Bloomberg feed handler, derived from FeedBase.FeedHandlerBase and disposable, that
 * manages Blpapi subscriptions and requests for instruments. Its state is a set of dictionaries
 * keyed by CorrelationID (subscription contexts, option updates, Level 1 quotes, outstanding
 * requests), a per-instrument map of request times and a list of Blpapi Subscription objects.
 * Incoming events pass through ProcessEvent and ProcessMessage and are then handed to the option,
 * Level 1 or available-options handlers. Each of these handlers carries an isHistorical flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Bloomberglp.Blpapi;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;
using ValbeZa.Bloomberg.Options;
using Name = Bloomberglp.Blpapi.Name;
using OptionUpdate = ValbeZa.Plugins.Instruments.OptionUpdate;


namespace BloombergMarketData
{
    class BloombergSubscriptionManager : FeedBase.FeedHandlerBase, IDisposable
    {
        /// <summary>
        /// Keyed by the CorrelationID that Blpapi attaches to each subscription, so incoming
        /// messages can be matched back to their subscription context.
        /// </summary>
        private readonly Dictionary<CorrelationID, Subscriptions.SubscriptionContext> activeSubscriptions;
        private readonly Dictionary<CorrelationID, Subscriptions.SubscriptionContext> pendingSubscriptions;
        /// <summary>
        /// Values match the parameter types of ProcessOptionMessage (OptionUpdate) and
        /// ProcessLevel1Message (Level1Quote). A correlation ID picks the state object that a
        /// message updates.
        /// </summary>
        private readonly Dictionary<CorrelationID, OptionUpdate> optionUpdates;
        private readonly Dictionary<CorrelationID, Level1Quote> level1Quotes;
        /// <summary>
        /// Keyed by instrument, so the equality defined by the IInstrument implementation decides
        /// whether two instruments share one entry.
        /// </summary>
        private readonly Dictionary<IInstrument, DateTime> lastRequestTimes;
        /// <summary>
        /// Values are typed as object, so one map can hold requests of different kinds, and readers
        /// must type-check what GetRequest returns.
        /// </summary>
        private readonly Dictionary<CorrelationID, object> requests;
        private readonly List<Subscription> subscriptions;
        /// <summary>
        /// A separate copy of the "source" Name, because the one in QuoteFieldNames is private.
        /// </summary>
        private static readonly Bloomberglp.Blpapi.Name SourceName = Bloomberglp.Blpapi.Name.GetName("source");

        /// <summary>
        /// Returns a sequence because a Blpapi message can carry more than one correlation ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal IEnumerable<CorrelationID> GetCorrelationIdsForMessage(Message message) => null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UnsubscribeBatch(Session session, List<CorrelationID> correlationIds, bool activeOnly) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ClearSubscriptionState() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void HandleSessionEvent(Event sessionEvent, Session session) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private object GetRequest(CorrelationID correlationId) => null;

        /// <summary>
        /// isHistorical defaults to false, so callers handling live events can leave it out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ProcessEvent(Event dataEvent, bool isHistorical = false) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsSubscribed(IInstrument instrument) => true;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnsubscribeInstrument(IInstrument instrument) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void StartSubscription(IInstrument instrument) { }

        /// <summary>
        /// Takes the pairs of a subscription map as a list rather than the dictionary itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnsubscribeEntries(List<KeyValuePair<CorrelationID, Subscriptions.SubscriptionContext>> entries) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessMessage(Message message, CorrelationID correlationId, bool isHistorical) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessAvailableOptionsMessage(Message message, AvailableOptionsParametersRequest request, bool isFinal) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessOptionMessage(Message message, OptionUpdate update, bool isHistorical) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessLevel1Message(Message message, Level1Quote quote, bool isHistorical) { }

        /// <summary>
        /// Follows the Try pattern: the out value is meaningful only when the method returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool TryGetLastRequestTime(IInstrument instrument, out DateTime lastRequestTime) { lastRequestTime = default(DateTime); return true; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ApplyRealTimeUpdate(Element element, IRealTimeUpdate update) { }

        /// <summary>
        /// The result is delivered through the TaskCompletionSource, so the caller awaits its Task
        /// for the AvailableOptionsParameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RequestAvailableOptions(IInstrument instrument, TaskCompletionSource<AvailableOptionsParameters> completionSource) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendAvailableOptionsRequest(IInstrument instrument, string security, AvailableOptionsParametersRequest request) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanSubscribe(IInstrument instrument) => true;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StopSubscription(IInstrument instrument) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddInstrumentSubscription(CorrelationID correlationId, IInstrument instrument) { }
    }
}
