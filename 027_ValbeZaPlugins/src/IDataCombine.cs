namespace ValbeZa.Plugins
{
    /// <summary>
    /// Marks a combination of data series (indicators, strategies, conditions).
    /// </summary>
    public interface IDataCombine
    {
    }
}
