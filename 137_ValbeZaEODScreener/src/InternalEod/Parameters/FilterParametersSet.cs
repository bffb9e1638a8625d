/*
 * Builds the screener's parameter groups in its constructor and exposes them either grouped or
 * flattened into single parameters. The isPro flag, fixed at construction, decides which of the
 * two performance parameters is added. Every other group is added in both modes. GetAllParameters
 * walks the group list in order, and Reset hands the reset to each group.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ValbeZa.Internal.Eod.Parameters;
namespace ValbeZa.EODScreener.InternalEod.Parameters;

internal partial class FilterParametersSet : ValbeZa.Internal.Eod.Parameters.FilterParametersSet
{
	/// <summary>
	/// GetAllParameters yields parameters in the order of this list, and Reset also walks it.
	/// </summary>
	private readonly List<FilterParametersGroup> groups = new List<FilterParametersGroup>();

	private readonly bool isPro;

	public virtual bool IsPro
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return isPro;
		}
	}

	public IEnumerable<FilterParametersGroup> Groups
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return groups;
		}
	}

	/// <summary>
	/// This constructor adds no groups itself, and it leaves isPro at false.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal FilterParametersSet()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public FilterParametersSet(bool isPro)
	{
		this.isPro = isPro;
		// This is the one group that holds two parameter types: Exchange and Index.
		AddGroup("exchange", "Exchange", typeof(Exchange), typeof(Index));
		AddGroup("marketCap", "Market Cap", typeof(MarketCap));
		AddGroup("pb", "Price to Book", typeof(PriceToBook));
		AddGroup("epsGrowthY", "EPS Growth this Y", typeof(EpsGrowthThisY));
		AddGroup("epsGrowthPast5Y", "EPS Growth past 5 Y", typeof(EpsGrowthPast5Y));
		AddGroup("dividendY", "Divident Yield", typeof(DividentYield));
		AddGroup("quickRatio", "Quick Ratio", typeof(QuickRatio));
		AddGroup("currentRatio", "Current Ratio", typeof(CurrentRatio));
		// Exactly one performance group is added. Non-Pro mode gets the one-year change, and Pro
		// mode gets the blended FpPerformance2 expression.
		if (!isPro)
		{
			AddGroup("fp_perf1", "Performance", typeof(FpPerformance1));
		}
		else
		{
			AddGroup("fpPerf2", "Performance (2)", typeof(FpPerformance2));
		}
		AddGroup("sma20", "SMA20", typeof(Sma20));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override IEnumerable<FilterParameter> GetAllParameters()
	{
		// Flattens each group's parameters lazily, in group order. Because this is an iterator,
		// the list is read again on every enumeration.
		foreach (FilterParameter parameter in groups.SelectMany((FilterParametersGroup gr) => gr))
		{
			yield return parameter;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
	{
		foreach (FilterParametersGroup group in groups)
		{
			group.Reset();
		}
	}
}
