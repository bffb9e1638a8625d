/*
 * Groups the inputs for a share message into one object: an instrument, a time frame, a trade, a
 * list of orders, a strategy and a chart-group flag. They are handed over together through a
 * single six-argument constructor, and each one has a matching public property and private field.
 */
namespace ValbeZa.Plugins
{
	using System.Collections.Generic;



	public class GetShareMessageParams
	{
		private ITradingTrade trade;

		private IList<ITradingOrder> orders;

		private IInstrument instrument;

		private ITimeFrame timeFrame;

		private IAtPlusPlusStrategy strategy;

		private bool isChartGroup;

		public ITradingTrade Trade
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public IList<ITradingOrder> Orders
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public IInstrument Instrument
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public ITimeFrame TimeFrame
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public IAtPlusPlusStrategy Strategy
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public bool IsChartGroup
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		public GetShareMessageParams(IInstrument instrument, ITimeFrame timeFrame, ITradingTrade trade, IList<ITradingOrder> orders, bool isSingleChart, IAtPlusPlusStrategy strategy)
		{
		}
	}
}
