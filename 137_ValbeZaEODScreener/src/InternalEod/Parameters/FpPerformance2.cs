/*
 * The Pro-mode performance parameter. Its expression divides the one-year change by four, then
 * scales it by one plus the sum of the 4-, 12-, 26- and 52-week changes.
 */
using System.Runtime.CompilerServices;
namespace ValbeZa.EODScreener.InternalEod.Parameters;

internal sealed class FpPerformance2 : PerformanceBase
{
	public override string DisplayName
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return "Performance (2)";
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public FpPerformance2()
	{
		base.Id = "fpPerf2";
		// For example, a one-year change of 8 with the other changes summing to 0.5 gives 8 / 4 *
		// 1.5 = 3.
		base.FilterExpression = "[Chg1YrPercent] / 4.0 * (1.0 + [Chg4WkPercent] + [Chg12WkPercent] + [Chg26WkPercent] + [Chg52WkPercent])";
	}
}
