/*
 * One sentiment value of a given type for an ISIN, with its source news.
 */
namespace ValbeZa.Plugins.TelteNor.Econob
{
    public interface IEconobSentiment
    {
        IEconobNews News { get; }

        SentimentTypeDesc Type { get; }

        string ISIN { get; }

        double Value { get; }

    }
}
