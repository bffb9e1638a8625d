using System;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// A strategy's view of a fill of one of its orders.
    /// </summary>
    internal sealed class StrategyExecution : IExecution
    {
        private readonly ITradingExecution _execution;

        public StrategyExecution(ITradingExecution execution, IOrder order, PositionType positionType, bool realTime)
        {
            RealTime = realTime;
            _execution = execution;
            Order = order;
            PositionType = positionType;
        }

        public double Commission => _execution.Commission;
        public int ExecutionId => _execution.Id;
        public Instrument Instrument => _execution.Order.Instrument;
        public PositionType PositionType { get; private set; }
        public string Name => _execution.Order.Name;
        public IOrder Order { get; private set; }
        public double Price => _execution.Price;
        public int Quantity => _execution.Quantity;
        public bool RealTime { get; private set; }
        public DateTime Timestamp => _execution.LastChange;
        public string Token => _execution.Order.OrderNumber;
    }
}
