/*
 * Defines the five-year EPS growth screening parameter. It has no preset value list, and its
 * constructor sets the identifier, the field expression, the sign flag and the bar color.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ValbeZa.Internal.Eod.Parameters;
namespace ValbeZa.EODScreener.InternalEod.Parameters;

internal sealed class EpsGrowthPast5Y : FilterParameter
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override IEnumerable<FilterParamValue> CreateValues()
	{
		return null;
	}

	public override string DisplayName
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return "EPS Growth past 5 Y";
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public EpsGrowthPast5Y()
	{
		base.Id = "epsGrowthPast5Y";
		// Reads the five-year EPS growth percent field. PlusMinus is set here, as it is for the
		// other growth parameters.
		base.FilterExpression = "[One5YearEpsGrowthPercent]";
		base.PlusMinus = true;
		base.BarometerColor = "#268765";
	}
}
