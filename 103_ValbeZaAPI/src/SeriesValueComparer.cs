namespace ValbeZa.API
{
    /// <summary>
    /// Tells whether a series value beats the best one found so far (higher for the highest value,
    /// lower for the lowest).
    /// </summary>
    internal delegate bool SeriesValueComparer(double value, double best);
}
