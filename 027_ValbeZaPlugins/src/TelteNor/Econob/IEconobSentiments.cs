/*
 * A list of sentiments together with an int request id.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins.TelteNor.Econob
{
    public interface IEconobSentiments
    {
        IList<IEconobSentiment> Sentiments { get; }

        int RequestId { get; }

    }
}
