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
    }
}
