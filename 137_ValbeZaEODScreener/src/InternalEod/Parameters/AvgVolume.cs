/*
 * Filter parameter that builds its choices from ePreDefinedNumVals(0, 10000000, 100000) with a
 * formatter; "N0" shows each number with group separators and no decimals, such as 1,000,000.
 */
using System.Collections.Generic;
using ValbeZa.Internal.Eod.Parameters;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
	internal sealed class AvgVolume : FilterParameter
	{
		protected override IEnumerable<FilterParamValue> CreateValues()
		{
			return ePreDefinedNumVals(0, 10000000, 100000, c => c.ToString("N0"));
		}

		public override string DisplayName
		{
			get
			{
				return "Avg Volume (3 month)";
			}
		}
	}
}
