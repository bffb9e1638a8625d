namespace ValbeZa.Plugins
{
    /// <summary>
    /// A regression type offered in a grid's combo column; its name is the cell's formatted value.
    /// </summary>
    public interface IRegressionType
    {
        string Name { get; }
    }
}
