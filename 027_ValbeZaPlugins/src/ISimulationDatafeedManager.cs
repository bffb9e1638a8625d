namespace ValbeZa.Plugins
{
    /// <summary>
    /// Datafeed manager of the simulation (paper trading) account.
    /// </summary>
    public interface ISimulationDatafeedManager : IDatafeedManager
    {
    }
}
