/*
 * Filter parameter that passes -50, 50 and 2.5 to ePreDefinedNumVals, the same arguments
 * ReturnOnEquity uses, so only the label differs.
 */
using System.Collections.Generic;
using ValbeZa.Internal.Eod.Parameters;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
	internal sealed class ReturnOnAssets : FilterParameter
	{
		protected override IEnumerable<FilterParamValue> CreateValues()
		{
			return ePreDefinedNumVals(-50, 50, 2.5);
		}

		public override string DisplayName
		{
			get
			{
				return "ROA";
			}
		}
	}
}
