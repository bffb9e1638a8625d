namespace ValbeZa.Plugins
{
    /// <summary>
    /// A scan (condition) created by the API manager.
    /// </summary>
    public interface IScann
    {
    }
}
