/*
 * Filter parameter that passes -50, 50 and 5 to ePreDefinedNumVals, the same arguments
 * Sma200Percent and both high/low parameters use.
 */
using System.Collections.Generic;
using ValbeZa.Internal.Eod.Parameters;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
	internal sealed class Sma50Percent : FilterParameter
	{
		protected override IEnumerable<FilterParamValue> CreateValues()
		{
			return ePreDefinedNumVals(-50, 50, 5);
		}

		public override string DisplayName
		{
			get
			{
				return "% from SMA50";
			}
		}
	}
}
