/*
 * A text snippet of a news topic and its count.
 */
namespace ValbeZa.Plugins.TelteNor.Econob
{
    public interface IEconobNewsTopic
    {
        string Snippet { get; }

        int Count { get; }
    }
}
