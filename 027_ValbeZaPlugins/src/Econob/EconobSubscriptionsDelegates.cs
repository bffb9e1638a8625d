using ValbeZa.Plugins.TelteNor.Econob;

namespace ValbeZa.Plugins.Econob
{
    /// <summary>
    /// Delivers the latest sentiments of the instrument and type subscribed.
    /// </summary>
    public delegate void EconobLastSentimentsSubscriptionsDelegate(IInstrument instrument, SentimentTypeDesc type, IEconobSentiments sentiments);

    /// <summary>
    /// Delivers the averaged sentiments of a subscription.
    /// </summary>
    public delegate void EconobAvgSentimentsSubscriptionsDelegate(EconobSentimentsSubscription subscription, IEconobSentimentsAvg sentiments);
}
