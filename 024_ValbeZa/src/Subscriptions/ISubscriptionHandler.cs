/*
 * Contract for subscribing to, and unsubscribing from, a given subscription target.
 */
using SubscriptionTargets;

namespace Subscriptions
{
    internal interface ISubscriptionHandler
    {
        void Subscribe(SubscriptionTarget target);
        void Unsubscribe(SubscriptionTarget target);
    }
}
