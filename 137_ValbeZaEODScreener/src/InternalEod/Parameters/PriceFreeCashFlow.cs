/*
 * Filter parameter that builds its choices by passing the int arguments 0, 100 and 2 to
 * ePreDefinedNumVals, labelled by DisplayName.
 */
using System.Collections.Generic;
using ValbeZa.Internal.Eod.Parameters;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
	internal sealed class PriceFreeCashFlow : FilterParameter
	{
		protected override IEnumerable<FilterParamValue> CreateValues()
		{
			return ePreDefinedNumVals(0, 100, 2);
		}

		public override string DisplayName
		{
			get
			{
				return "P/FCF";
			}
		}
	}
}
