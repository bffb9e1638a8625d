/*
 * Non-generic form of the handler with the type argument fixed to object, passing both callbacks
 * straight to the generic base.
 */
using System;

using ValbeZa.Plugins;

namespace ValbeZa.Helper.Handlers
{
    public class OneDfSymbolSubscribe4DifferentSubscriptionsHandler : OneDfSymbolSubscribe4DifferentSubscriptionsHandler<object>
    {
        public OneDfSymbolSubscribe4DifferentSubscriptionsHandler(Action<Instrument, object> subscribeCallback, Action<Instrument, object> unsubscribeCallback) : base(subscribeCallback, unsubscribeCallback)
        {
        }
    }
}
