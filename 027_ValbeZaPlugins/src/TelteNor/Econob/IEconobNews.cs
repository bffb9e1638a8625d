/*
 * A news item behind a sentiment: title, timestamp, language, topics with counts, classification,
 * and a relevance number.
 */
using ValbeZa.Server.DataModels;
using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins.TelteNor.Econob
{
    public interface IEconobNews
    {
        string Title { get; }

        DateTime Timestamp { get; }

        Language Language { get; }

        IEnumerable<IEconobNewsTopic> Topics { get; }

        IEconobNewsClassification NewsClassification { get; }

        double Relevant { get; }
    }
}
