/*
 * Filter parameter that passes the decimal literals 0m, 250m and 5m to ePreDefinedNumVals, rather
 * than int or double arguments like the other numeric parameters.
 */
using System.Collections.Generic;
using ValbeZa.Internal.Eod.Parameters;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
	internal sealed class Price : FilterParameter
	{
		protected override IEnumerable<FilterParamValue> CreateValues()
		{
			return ePreDefinedNumVals(0m, 250m, 5m);
		}

		public override string DisplayName
		{
			get
			{
				return "Price";
			}
		}
	}
}
