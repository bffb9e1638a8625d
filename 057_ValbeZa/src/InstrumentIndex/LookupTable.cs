using System.Collections.Concurrent;
using Subscriptions;

namespace InstrumentIndex
{
    /// <summary>
    /// The subscriptions of a feed by key (the feed's symbol): each key's instruments, last quote and
    /// update count.
    /// </summary>
    internal sealed class LookupTable<TKey> : ConcurrentDictionary<TKey, SubscriptionState>
    {
        public SubscriptionState GetOrAdd(TKey key)
        {
            return GetOrAdd(key, k => new SubscriptionState { Instruments = new System.Collections.Generic.HashSet<ValbeZa.Plugins.IInstrument>() });
        }
    }
}
