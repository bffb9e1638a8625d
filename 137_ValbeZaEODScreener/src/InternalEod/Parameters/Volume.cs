/*
 * Filter parameter that builds its choices exactly as AvgVolume does, including the "N0" formatter
 * that adds group separators, and differs only in its label.
 */
using System.Collections.Generic;
using ValbeZa.Internal.Eod.Parameters;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
	internal sealed class Volume : FilterParameter
	{
		protected override IEnumerable<FilterParamValue> CreateValues()
		{
			return ePreDefinedNumVals(0, 10000000, 100000, c => c.ToString("N0"));
		}

		public override string DisplayName
		{
			get
			{
				return "Volume";
			}
		}
	}
}
