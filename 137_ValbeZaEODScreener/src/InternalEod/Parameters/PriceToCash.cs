/*
 * Filter parameter that builds its choices by passing 0, 50 and the fractional 0.5 to
 * ePreDefinedNumVals.
 */
using System.Collections.Generic;
using ValbeZa.Internal.Eod.Parameters;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
	internal sealed class PriceToCash : FilterParameter
	{
		protected override IEnumerable<FilterParamValue> CreateValues()
		{
			return ePreDefinedNumVals(0, 50, 0.5);
		}

		public override string DisplayName
		{
			get
			{
				return "P/C";
			}
		}
	}
}
