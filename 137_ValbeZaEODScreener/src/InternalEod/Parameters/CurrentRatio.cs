/*
 * Defines the current-ratio screening parameter. Its constructor sets the identifier, the
 * bracketed field expression and the bar color on the base class, and it supplies no preset value
 * list.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ValbeZa.Internal.Eod.Parameters;
namespace ValbeZa.EODScreener.InternalEod.Parameters;

internal sealed class CurrentRatio : FilterParameter
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override IEnumerable<FilterParamValue> CreateValues()
	{
		// Returns null rather than a list of preset value choices.
		return null;
	}

	public override string DisplayName
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return "Current Ratio";
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public CurrentRatio()
	{
		base.Id = "currentRatio";
		base.FilterExpression = "[CurrentRatio]";
		base.BarometerColor = "#066FA6";
	}
}
