namespace DRASALIA
{
    /// <summary>
    /// An object overlaid on the chart at a price, belonging to a group and positioned by an
    /// adjuster.
    /// </summary>
    public interface IChartImpositionObject
    {
        DRASALIA.PanelObjects.ImpositionObjectsGroup ImpositionObjectsGroup { get; }
        DRASALIA.PanelObjects.ImpositionObjectsAdjuster Adjuster { get; }
        double Price { get; }
        bool IsOption { get; }
        // The object's id, visibility, label place (Y, its Top and Bottom) and left edge, which its group lays
        // out by.
        int Id { get; }
        bool IsVisible { get; }
        double Y { get; }
        double Top { get; }
        double Bottom { get; }
        int Left { get; }
    }
}
