namespace ValbeZa.OrderStream.Control
{
    /// <summary>
    /// Where a statistic level is shown: above the bars, below them, or at the price.
    /// </summary>
    public enum LocationType
    {
        Top,
        Bottom,
        Price
    }
}
