/*
 * Filter parameter that passes -20, 50 and 2 to ePreDefinedNumVals; unlike the -50 to 50
 * parameters, its two bounds are not symmetric.
 */
using System.Collections.Generic;
using ValbeZa.Internal.Eod.Parameters;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
	internal sealed class SalesGrowthPast5Y : FilterParameter
	{
		protected override IEnumerable<FilterParamValue> CreateValues()
		{
			return ePreDefinedNumVals(-20, 50, 2);
		}

		public override string DisplayName
		{
			get
			{
				return "Sales Growth Past 5Y";
			}
		}
	}
}
