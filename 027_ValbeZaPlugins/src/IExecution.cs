/*
 * Read-only record of one execution: the order and instrument it belongs to, side, price,
 * quantity, commission, timestamp and its id, name and token.
 */
namespace ValbeZa.Plugins
{
    public interface IExecution
    {
        double Commission { get; }
        int ExecutionId { get; }
        Instrument Instrument { get; }
        PositionType PositionType { get; }
        string Name { get; }
        IOrder Order { get; }
        double Price { get; }
        int Quantity { get; }
        bool RealTime { get; }
        System.DateTime Timestamp { get; }
        string Token { get; }
    }
}
