/*
 * Filter parameter that passes -50, 50 and 5 to ePreDefinedNumVals; the negative first argument
 * sets it apart from the parameters that start at zero.
 */
using System.Collections.Generic;
using ValbeZa.Internal.Eod.Parameters;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
	internal sealed class FiftyDaysHighLow : FilterParameter
	{
		protected override IEnumerable<FilterParamValue> CreateValues()
		{
			return ePreDefinedNumVals(-50, 50, 5);
		}

		public override string DisplayName
		{
			get
			{
				return "% from 50 Days High/Low";
			}
		}
	}
}
