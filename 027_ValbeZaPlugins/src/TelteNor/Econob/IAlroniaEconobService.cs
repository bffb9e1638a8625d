/*
 * Service client for sentiment data. Subscribe takes average periods, a classification filter and
 * a start time, all optional. Sentiments are raised through SentimensCome and averages through
 * SentimensAvgCome. RequestSentimentsAvg sends a batch under a caller-chosen int id, and the
 * averages payload carries an int RequestId and an IsFinal flag. GetSentimentsAsync and
 * GetClassificationsDescAsync query the service directly.
 */
using ValbeZa.Plugins.Utils;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValbeZa.Plugins.TelteNor.Econob
{
    public interface IAlroniaEconobService
    {
        event EventHandler<EventArgs<IEconobSentiments>> SentimensCome;

        event EventHandler<EventArgs<IEconobSentimentsAvg>> SentimensAvgCome;

        void Subscribe(IEnumerable<EconobSubscriptionAvgPeriod> avgPeriods = null, NewsClassificationFilter newsClassificationFilter = null, DateTime? lastSentiimentsStartTmRequest = null);

        void Unsubscribe();

        void RequestSentimentsAvg(int requestId, IEnumerable<EconobSentimentsRequest> requests);

        Task<IEnumerable<IEconobSentiment>> GetSentimentsAsync(IDateTimeRange timestampsRange, IDoubleRange ignoreValuesRange = null, NewsClassificationFilter classificationFilter = null, IEnumerable<IInstrument> instruments = null);

        Task<IEconobNewsClassificationsDesc> GetClassificationsDescAsync();
    }
}
