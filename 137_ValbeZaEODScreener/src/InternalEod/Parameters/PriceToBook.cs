/*
 * Defines the price-to-book screening parameter. It has thirty preset choices that bucket the
 * ratio into unit-wide bands, and its constructor sets the identifier, the field expression and
 * the bar color.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ValbeZa.Internal.Eod.Parameters;
namespace ValbeZa.EODScreener.InternalEod.Parameters;

internal sealed class PriceToBook : FilterParameter
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override IEnumerable<FilterParamValue> CreateValues()
	{
		// Builds the choices for i = 0..29: 0 is "Negative (<0)" and 29 is "Over 29". Each other i
		// labels the band from i-1 to i, so i=1 gives "0 to 1" and i=28 gives "27 to 28".
		return Enumerable.Range(0, 30).Select((int i) => new FilterParamValue
		{
			DisplayName = i switch
			{
				0 => "Negative (<0)", 
				29 => "Over 29", 
				_ => $"{i - 1} to {i}", 
			}, 
			SortIndex = i
		});
	}

	public override string DisplayName
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return "Price to Book";
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public PriceToBook()
	{
		base.Id = "pb";
		base.FilterExpression = "[EvBook]";
		base.BarometerColor = "#67A61E";
	}
}
