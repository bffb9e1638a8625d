/*
 * Filter parameter that builds its choices by passing 0, 3 and 0.1 to ePreDefinedNumVals, with its
 * label taken from DisplayName.
 */
using System.Collections.Generic;
using ValbeZa.Internal.Eod.Parameters;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
	internal sealed class Beta : FilterParameter
	{
		protected override IEnumerable<FilterParamValue> CreateValues()
		{
			return ePreDefinedNumVals(0, 3, 0.1);
		}

		public override string DisplayName
		{
			get
			{
				return "Beta";
			}
		}
	}
}
