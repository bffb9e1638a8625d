namespace ValbeZa.API
{
    /// <summary>
    /// Direction of a crossing that HasCrossed looks for.
    /// </summary>
    internal enum CrossAboveBelowType
    {
        CrossAbove,
        CrossBelow
    }
}
