/*
 * Shared base for the performance parameters. It provides an eleven-step percent value list, sets
 * the sign flag and color, and leaves Id, FilterExpression and DisplayName to each subclass.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ValbeZa.Internal.Eod.Parameters;
namespace ValbeZa.EODScreener.InternalEod.Parameters;

internal abstract class PerformanceBase : FilterParameter
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override IEnumerable<FilterParamValue> CreateValues()
	{
		// Builds the choices for i = 0..10: 0 is "None (<0%)", 10 is "High (>10%)", and the rest
		// read as "Over i%", so i=3 gives "Over 3%".
		return Enumerable.Range(0, 11).Select((int i) => new FilterParamValue
		{
			DisplayName = i switch
			{
				0 => "None (<0%)", 
				10 => "High (>10%)", 
				_ => $"Over {i}%", 
			}, 
			SortIndex = i
		});
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected PerformanceBase()
	{
		base.PlusMinus = true;
		base.BarometerColor = "#E3193B";
	}
}
