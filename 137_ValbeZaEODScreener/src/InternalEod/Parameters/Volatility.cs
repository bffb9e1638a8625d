/*
 * Filter parameter that passes the small fractional arguments 0, 0.2 and 0.01 to
 * ePreDefinedNumVals, the finest grain among these parameters.
 */
using System.Collections.Generic;
using ValbeZa.Internal.Eod.Parameters;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
	internal sealed class Volatility : FilterParameter
	{
		protected override IEnumerable<FilterParamValue> CreateValues()
		{
			return ePreDefinedNumVals(0, 0.2, 0.01);
		}

		public override string DisplayName
		{
			get
			{
				return "Volatility";
			}
		}
	}
}
