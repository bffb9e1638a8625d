/*
 * Filter parameter that builds its choices by passing the int arguments 0, 200 and 10 to
 * ePreDefinedNumVals, with the label from DisplayName.
 */
using System.Collections.Generic;
using ValbeZa.Internal.Eod.Parameters;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
	internal sealed class PayoutRatio : FilterParameter
	{
		protected override IEnumerable<FilterParamValue> CreateValues()
		{
			return ePreDefinedNumVals(0, 200, 10);
		}

		public override string DisplayName
		{
			get
			{
				return "Dividends/NI";
			}
		}
	}
}
