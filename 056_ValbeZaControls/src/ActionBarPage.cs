namespace ValbeZa.Controls
{
    /// <summary>
    /// Explicit values keep each page's number fixed if members are reordered.
    /// </summary>
    public enum ActionBarPage
    {
        General = 0,
        Indicators = 1,
        EntryEscort = 2,
        TimeFrames = 3,
        InstrumentList = 4,
        Drawings = 5,
        PriceStyle = 6,
        OrderTemplates = 7,
    }
}
