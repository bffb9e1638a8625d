namespace ValbeZa.Plugins
{
    /// <summary>
    /// A broker datafeed that names the orders it reports itself (the name it gives replaces the one the order had).
    /// </summary>
    public interface IDatafeedOrderNameChanger : IDatafeedOrders
    {
    }

    /// <summary>
    /// A broker datafeed that takes an if-done group's orders (entry with its stop and target) as one submission.
    /// </summary>
    public interface IDatafeedIfDoneGroupSupporter : IDatafeedOrders
    {
    }
}
