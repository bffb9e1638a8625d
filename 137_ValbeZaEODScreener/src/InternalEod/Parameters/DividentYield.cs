/*
 * Defines the dividend-yield screening parameter. It offers fifteen preset value choices, and its
 * constructor sets the identifier, the field expression, the sign flag and the bar color.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ValbeZa.Internal.Eod.Parameters;
namespace ValbeZa.EODScreener.InternalEod.Parameters;

internal sealed class DividentYield : FilterParameter
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override IEnumerable<FilterParamValue> CreateValues()
	{
		// Builds the choices for i = 0..14: 0 is "None (<0)", 14 is "High (>14%)", and the rest
		// read as "Over i%", so i=5 gives "Over 5%". SortIndex equals i. The Select is lazy, so
		// each enumeration creates new FilterParamValue objects.
		return Enumerable.Range(0, 15).Select((int i) => new FilterParamValue
		{
			DisplayName = i switch
			{
				0 => "None (<0)", 
				14 => "High (>14%)", 
				_ => $"Over {i}%", 
			}, 
			SortIndex = i
		});
	}

	public override string DisplayName
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return "Divident Yield";
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DividentYield()
	{
		base.Id = "dividendY";
		base.FilterExpression = "[ExpDivYield]";
		base.PlusMinus = true;
		base.BarometerColor = "#7A378B";
	}
}
