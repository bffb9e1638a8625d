/*
 * Mutable holder of an instrument set, the last Level 1 quote and a sequence number.
 */
using System.Collections.Generic;

namespace Subscriptions
{
    internal sealed class SubscriptionState
    {
        public HashSet< ValbeZa.Plugins.IInstrument > Instruments;

        public ValbeZa.Plugins.Level1Quote LastQuote;

        public long Sequence;
    }
}
