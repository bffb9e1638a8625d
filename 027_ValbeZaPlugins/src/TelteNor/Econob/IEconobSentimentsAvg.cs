/*
 * A list of averaged sentiments with its request id and an IsFinal flag.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins.TelteNor.Econob
{
    public interface IEconobSentimentsAvg
    {
        IList<IEconobSentimentAvg> AvgSentiments { get; }

        int RequestId { get; }

        bool IsFinal { get; }
    }
}
