/*
 * Defines the quick-ratio screening parameter. It has no preset value list, and its constructor
 * sets only the identifier, the field expression and the bar color.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ValbeZa.Internal.Eod.Parameters;
namespace ValbeZa.EODScreener.InternalEod.Parameters;

internal sealed class QuickRatio : FilterParameter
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
			return "Quick Ratio";
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public QuickRatio()
	{
		base.Id = "quickRatio";
		base.FilterExpression = "[QuickRatio]";
		// PlusMinus is not set here, unlike the growth and SMA parameters.
		base.BarometerColor = "#AC592C";
	}
}
