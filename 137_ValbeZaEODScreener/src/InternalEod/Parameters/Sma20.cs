/*
 * Defines the SMA20 screening parameter. It has no preset value list, and its constructor sets the
 * identifier, the percent field expression, the sign flag and the bar color.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ValbeZa.Internal.Eod.Parameters;
namespace ValbeZa.EODScreener.InternalEod.Parameters;

internal sealed class Sma20 : FilterParameter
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
			return "SMA20";
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Sma20()
	{
		base.Id = "sma20";
		// The field is a percent, so PlusMinus is set just below, as it is for the other
		// percent-based parameters.
		base.FilterExpression = "[Sma20Percent]";
		base.PlusMinus = true;
		base.BarometerColor = "#A2734C";
	}
}
