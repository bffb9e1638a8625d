/*
 * Defines the market-capitalization screening parameter. It has no preset value list, and its
 * constructor sets only the identifier, the field expression and the bar color.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ValbeZa.Internal.Eod.Parameters;
namespace ValbeZa.EODScreener.InternalEod.Parameters;

internal sealed class MarketCap : FilterParameter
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
			return "Market Cap";
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public MarketCap()
	{
		base.Id = "marketCap";
		base.FilterExpression = "[MarketCap]";
		// Unlike the growth parameters, MarketCap leaves PlusMinus unset here.
		base.BarometerColor = "#BF5B17";
	}
}
