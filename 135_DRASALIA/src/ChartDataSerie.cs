using System.Collections.Generic;
using ValbeZa.Plugins;

namespace DRASALIA
{
	/// <summary>
	/// A series shown on a chart: its instrument, bars and time frame, and the parameters of the
	/// reversal, Kagi and line-break bar types.
	/// </summary>
	public class ChartDataSerie
	{
		public IInstrument Instrument;
		public IList<Bar> Bars = new List<Bar>();
		public ChartTimeFrame DefaultTimeFrame = new ChartTimeFrame();
		public int MarketDataType;
		public double ReversalTick;
		public double ReversalReferencePrice;
		public int ReversalAmountInTicks;
		public double KagiBarTickStep;
		public double KagiBarReferencePrice;
		public int KagiBarReversalAmountType;
		public double KagiBarReversalAmount;
		public int LineBreakRange;
	}

	public class ChartTimeFrame
	{
		public DatafeedHistoryPeriodicity BarIntervalType = DatafeedHistoryPeriodicity.Minute;
		public int BarInterval = 1;
	}

	/// <summary>
	/// Builds the data chart the chart paints from its series (time bars, reversal bars, Kagi,
	/// line break, spark line, two lines).
	/// </summary>
	public interface IChartDataSeriesProvider
	{
		void BuildActualDataChart();
	}

	public class ReversalBarsSeriesProvider
	{
		public double ReversalTick;
		public double ReversalReferencePrice;
		public int ReversalAmountInTicks;
	}

	public class KagiSeriesProvider
	{
	}

	public class LineBreakSeriesProvider
	{
	}

	public class SparkLineChartSeriesProvider
	{
	}

	public class TwoLinesChartSeriesProvider
	{
	}

	/// <summary>
	/// Properties provider of a chart whose series can be switched between market data types.
	/// </summary>
	public abstract class MarketChartInstrumentPropertiesProvider
	{
		public int CurrentMarketDataType;
		public abstract ChartDataSerie DefaultDataSerie { get; }
		public abstract void CheckIfServiceReload();
	}

	/// <summary>
	/// An instrument replayed tick by tick; its time line can run relative to the replay position.
	/// </summary>
	public class TickReplayInstrument
	{
		public TickReplayProperties InstrumentProperties = new TickReplayProperties();
		public bool IsReverse;
		public TickBar CurrentTickBar;
	}

	public class TickReplayProperties
	{
		public bool UseTimelinePositionsForDateCalculation;
		public int TimeLinePositionOffset;
	}
}
