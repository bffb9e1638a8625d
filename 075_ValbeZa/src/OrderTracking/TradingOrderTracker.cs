/*
 * Holds the record for one trading order: its id, the order object, its state, a related command
 * and a tick count of the last update, each read and written through a get and set pair with no
 * checks or locking.
 */
using ValbeZa.Plugins;
using xAPI.Commands;

namespace OrderTracking
{
	internal class TradingOrderTracker
	{
		private string orderId;
		private ITradingOrder order;
		private TradingOrderState state;
		/// <summary>
		/// Raw ticks; the setter accepts any value.
		/// </summary>
		private long lastUpdateTicks;
		private BaseCommand command;

		public string GetOrderId()
		{
			return orderId;
		}

		public void SetOrderId(string value)
		{
			orderId = value;
		}

		public ITradingOrder GetOrder()
		{
			return order;
		}

		public void SetOrder(ITradingOrder value)
		{
			order = value;
		}

		public TradingOrderState GetState()
		{
			return state;
		}

		public void SetState(TradingOrderState value)
		{
			state = value;
		}

		public BaseCommand GetCommand()
		{
			return command;
		}

		public void SetCommand(BaseCommand value)
		{
			command = value;
		}

		public long GetLastUpdateTicks()
		{
			return lastUpdateTicks;
		}

		public void SetLastUpdateTicks(long value)
		{
			lastUpdateTicks = value;
		}
	}
}
