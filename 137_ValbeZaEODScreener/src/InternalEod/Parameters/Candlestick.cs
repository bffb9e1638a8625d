/*
 * Filter parameter with a fixed list of three choices, each pairing a stored value with a shown
 * label.
 */
using System.Collections.Generic;
using ValbeZa.Internal.Eod.Parameters;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
	internal sealed class Candlestick : FilterParameter
	{
		protected override IEnumerable<FilterParamValue> CreateValues()
		{
			// The first entry stores null, so choosing Any carries no pattern name; the other two
			// store names written without spaces.
			return new[]
			{
					new FilterParamValue(null, "Any"),
					new FilterParamValue("AscendingTriangle", "Ascending Triangle"),
					new FilterParamValue("DescendingTriangle", "Descending Triangle"),
			};
		}

		public override string DisplayName
		{
			get
			{
				return "Candlestick";
			}
		}
	}
}
