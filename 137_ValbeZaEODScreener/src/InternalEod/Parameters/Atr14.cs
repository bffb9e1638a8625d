/*
 * Filter parameter that builds its choices by passing the double arguments 0, 20 and 0.1 to
 * ePreDefinedNumVals.
 */
using System.Collections.Generic;
using ValbeZa.Internal.Eod.Parameters;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
	internal sealed class Atr14 : FilterParameter
	{
		protected override IEnumerable<FilterParamValue> CreateValues()
		{
			return ePreDefinedNumVals(0d, 20d, 0.1);
		}

		public override string DisplayName
		{
			get
			{
				return "ATR(14)";
			}
		}
	}
}
