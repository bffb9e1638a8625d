/*
 * Declares an interface whose implementers expose one read-only string identifier.
 */
namespace ValbeZa.Internal.Eod.ScreenerApi
{
    public interface IColumn
    {
        string Id { get; }
    }
}
