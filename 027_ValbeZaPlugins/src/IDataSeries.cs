namespace ValbeZa.Plugins
{
    /// <summary>
    /// A series of values indexed by bars ago (0 is the most recent bar).
    /// </summary>
    public interface IDataSeries : ISeries<double>
    {
    }
}
