/*
 * Main and sub classification ids of a news item; either one may be null.
 */
namespace ValbeZa.Plugins.TelteNor.Econob
{
    public interface IEconobNewsClassification
    {
        int? MainClassification { get; }

        int? SubClassification { get; }
    }
}
