/*
 * Filter parameter that builds its choices by passing the int arguments 0, 50 and 1 to
 * ePreDefinedNumVals.
 */
using System.Collections.Generic;
using ValbeZa.Internal.Eod.Parameters;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
	internal sealed class PriceEarnings : FilterParameter
	{
		protected override IEnumerable<FilterParamValue> CreateValues()
		{
			return ePreDefinedNumVals(0, 50, 1);
		}

		public override string DisplayName
		{
			get
			{
				return "P/E";
			}
		}
	}
}
