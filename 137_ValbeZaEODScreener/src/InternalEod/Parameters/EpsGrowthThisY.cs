/*
 * Defines the current-year EPS growth screening parameter. It has no preset value list, and its
 * constructor sets the identifier, the projected-growth field expression, the sign flag and the
 * bar color.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ValbeZa.Internal.Eod.Parameters;
namespace ValbeZa.EODScreener.InternalEod.Parameters;

internal sealed class EpsGrowthThisY : FilterParameter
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
			return "EPS Growth this Y";
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public EpsGrowthThisY()
	{
		base.Id = "epsGrowthY";
		// Filters on projected EPS growth percent. The Id "epsGrowthY" matches the group key used
		// in FilterParametersSet.
		base.FilterExpression = "[ProjectedEpsGrowthPercent]";
		base.PlusMinus = true;
		base.BarometerColor = "#10A348";
	}
}
