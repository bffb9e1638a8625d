/*
 * Filter parameter that passes -50, 50 and 5 to ePreDefinedNumVals, the same arguments
 * FiftyDaysHighLow uses, so only the label differs.
 */
using System.Collections.Generic;
using ValbeZa.Internal.Eod.Parameters;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
	internal sealed class TwentyDaysHighLow : FilterParameter
	{
		protected override IEnumerable<FilterParamValue> CreateValues()
		{
			return ePreDefinedNumVals(-50, 50, 5);
		}

		public override string DisplayName
		{
			get
			{
				return "% from 20 Days High/Low";
			}
		}
	}
}
