/*
 * Filter parameter whose choices are a fixed list of seven names, each used as both the stored
 * value and the label; Select is lazy, so every enumeration builds new objects.
 */
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Internal.Eod.Parameters;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
	internal sealed class Sector : FilterParameter
	{
		protected override IEnumerable<FilterParamValue> CreateValues()
		{
			return new[] { "Basic", "Label01", "Industrial", "Goods", "Healthcare", "Services", "Utilities" }
				.Select(s => new FilterParamValue(s, s));
		}

		public override string DisplayName
		{
			get
			{
				return "Sector";
			}
		}
	}
}
