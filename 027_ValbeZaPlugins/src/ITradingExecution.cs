/*
 * Describes one read-only execution: its order, price, quantity, commission, last change time and
 * datafeed message.
 */
using System;

namespace ValbeZa.Plugins
{
    public interface ITradingExecution
    {
        int Id { get; }
        DateTime LastChange { get; }
        ITradingOrder Order { get; }
        double Price { get; }
        int Quantity { get; }
        double Commission { get; }
        string DatafeedMessage { get; }
    }
}
