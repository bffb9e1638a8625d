/*
 * Exposes only a read-only Col value.
 */
namespace DRASALIA
{
    public interface ITagDataChartItem
    {
        int Col { get; }
    }
}
