/*
 * An averaged sentiment for an ISIN and type over a time-frame period, per news classification,
 * with its first timestamp.
 */
using System;

namespace ValbeZa.Plugins.TelteNor.Econob
{
    public interface IEconobSentimentAvg
    {
        string ISIN { get; }

        SentimentTypeDesc Type { get; }

        ITimeFrame Period { get; }

        IEconobNewsClassification NewsClassification { get; }

        double AvgValue { get; }

        DateTime FirstTimestamp { get; }
    }
}
