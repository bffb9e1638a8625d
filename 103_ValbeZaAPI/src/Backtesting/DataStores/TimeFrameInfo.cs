using ValbeZa.Plugins;

namespace ValbeZa.API.Backtesting.DataStores
{
	/// <summary>
	/// One time frame a bars store loads for an instrument, with the most bars it keeps (0: all it gets).
	/// </summary>
	internal sealed class TimeFrameInfo
	{
		public TimeFrameInfo(IInstrument instrument, ITimeFrame timeFrame, int maxCount)
		{
			Instrument = instrument;
			TimeFrame = timeFrame;
			MaxCount = maxCount;
		}

		public IInstrument Instrument { get; private set; }

		public ITimeFrame TimeFrame { get; private set; }

		public int MaxCount { get; private set; }
	}
}
