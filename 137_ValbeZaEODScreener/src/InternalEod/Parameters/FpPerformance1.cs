/*
 * The non-Pro performance parameter. It inherits the value list, sign flag and color from
 * PerformanceBase and filters on the one-year percent change alone.
 */
using System.Runtime.CompilerServices;
namespace ValbeZa.EODScreener.InternalEod.Parameters;

internal sealed class FpPerformance1 : PerformanceBase
{
	public override string DisplayName
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return "Performance";
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public FpPerformance1()
	{
		base.Id = "fp_perf1";
		base.FilterExpression = "[Chg1YrPercent]";
	}
}
