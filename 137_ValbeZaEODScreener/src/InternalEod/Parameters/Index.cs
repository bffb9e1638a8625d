/*
 * Defines the index screening parameter. It has no preset value list, and its constructor sets
 * only the identifier, the field expression and the bar color.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ValbeZa.Internal.Eod.Parameters;
namespace ValbeZa.EODScreener.InternalEod.Parameters;

internal sealed class Index : FilterParameter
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
			return "Index";
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Index()
	{
		base.Id = "index";
		base.FilterExpression = "[Index]";
		// This is the same color value that Exchange uses, since both sit in the "exchange" group.
		base.BarometerColor = "#1B9E77";
	}
}
