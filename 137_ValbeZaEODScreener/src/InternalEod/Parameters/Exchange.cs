/*
 * Defines the exchange screening parameter. It has no preset value list and sets only the
 * identifier, the field expression and the bar color. FilterParametersSet places it in the same
 * group as Index.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ValbeZa.Internal.Eod.Parameters;
namespace ValbeZa.EODScreener.InternalEod.Parameters;

internal sealed class Exchange : FilterParameter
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
			return "Exchange";
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Exchange()
	{
		base.Id = "exchange";
		base.FilterExpression = "[Exchange]";
		// This is the same color value that Index uses, and the two share one group.
		base.BarometerColor = "#1B9E77";
	}
}
