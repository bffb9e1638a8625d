/*
 * A chart group that also synchronizes chart groups and exposes a read-only gallery mode.
 */
namespace ValbeZa.Plugins
{
    public interface IGalleryChartGroup : IChartGroup, IChartGroupSynchronizer
    {
        GalleryChartGroupMode Mode { get; }
    }
}
