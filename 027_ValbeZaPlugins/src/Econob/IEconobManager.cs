/*
 * Datafeed manager plugin for sentiment data. Subscriptions for one instrument and one
 * SentimentTypeDesc deliver through an EconobLastSentimentsSubscriptionsDelegate. An
 * EconobSentimentsSubscription delivers through an EconobAvgSentimentsSubscriptionsDelegate. Each
 * Subscribe overload has an Unsubscribe that takes the same arguments, and GetSentimentsAsync
 * fetches the sentiments for an instrument over a time range.
 */
using ValbeZa.Plugins.TelteNor.Econob;
using System.Threading.Tasks;
using System.Collections.Generic;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.Plugins.Econob
{
    public interface IEconobManager : IDatafeedManager, IPlugin
    {
        void Subscribe(IInstrument instrument, SentimentTypeDesc type, EconobLastSentimentsSubscriptionsDelegate callback);

        void Unsubscribe(IInstrument instrument, SentimentTypeDesc type, EconobLastSentimentsSubscriptionsDelegate callback);

        void Subscribe(EconobSentimentsSubscription subscription, EconobAvgSentimentsSubscriptionsDelegate callback);

        void Unsubscribe(EconobSentimentsSubscription subscription, EconobAvgSentimentsSubscriptionsDelegate callback);

        Task<IEnumerable<IEconobSentiment>> GetSentimentsAsync(IInstrument instrument, IDateTimeRange timestampRange);
    }
}
