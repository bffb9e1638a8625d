using System;

namespace ValbeZa.Plugins
{
	/*
	 * Represents an execution for a trading order.
	 */
	public partial class ExecutionHistory
    {
        /// <summary>
        /// The ValbeZa internal id for the execution
        /// </summary>
        public int Id;
        /// <summary>
        /// The time the execution was received
        /// </summary>
        public DateTime LastChange;
        /// <summary>
        /// Execution price
        /// </summary>
        public double Price;
        /// <summary>
        /// Filled quantity
        /// </summary>
        public int Quantity;
        /// <summary>
        /// Datafeed message.
        /// </summary>
        public string DatafeedMessage;
        /// <summary>
        /// Commission value
        /// </summary>
        public double Commission;
        /// <summary>
        /// The ValbeZa internal id for the order
        /// </summary>
        public int OrderId;
        /// <summary>
        /// The instrument of the execution
        /// </summary>
        public Instrument Instrument;
        /// <summary>
        /// The order direction of the order
        /// </summary>
        public OrderDirection OrderDirection;
        /// <summary>
        /// The name of the trading order
        /// </summary>
        public string OrderName;
        /// <summary>
        /// The account the execution is for
        /// </summary>
        public IAccount Account;

        public ExecutionHistory()
        { 
        }

        /// <summary>
        /// Copies every field, but Instrument and Account are shared with the source, not
        /// duplicated.
        /// </summary>
        public ExecutionHistory(ExecutionHistory src)
        {
            Account = src.Account;
            Commission = src.Commission;
            DatafeedMessage = src.DatafeedMessage;
            LastChange = src.LastChange;
            Price = src.Price;
            Quantity = src.Quantity;
            Id = src.Id;
            OrderId = src.OrderId;
            Instrument = src.Instrument;
            OrderDirection = src.OrderDirection;
            OrderName = src.OrderName;
        }

        /// <summary>
        /// Execution must not be null. Every field is taken from it, with Instrument and Account
        /// referenced, not copied.
        /// </summary>
        public ExecutionHistory(ITradingExecution execution)
        {
            Account = execution.Order.Account;
            Commission = execution.Commission;
            DatafeedMessage = execution.DatafeedMessage;
            LastChange = execution.LastChange;
            Price = execution.Price;
            Quantity = execution.Quantity;
            Id = execution.Id;
            OrderId = execution.Order.Id;
            Instrument = execution.Order.Instrument;
            OrderDirection = execution.Order.OrderDirection;
            OrderName = execution.Order.Name;
        }

        public override string ToString()
        {
            // A null account leaves the account type blank instead of throwing.
            return $"#{Id}:{Instrument} order #{OrderId} ({OrderDirection} {Quantity} @ {Price},{Commission}) on {LastChange} for {Account?.AccountType} account";
        }
	}
}
