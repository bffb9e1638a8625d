/*
 * Filter parameter that builds its choices from ePreDefinedNumVals(0, 2, 0.1), the same arguments
 * LongTermDebtEquity uses, so only the label differs.
 */
using System.Collections.Generic;
using ValbeZa.Internal.Eod.Parameters;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
	internal sealed class DebtEquity : FilterParameter
	{
		protected override IEnumerable<FilterParamValue> CreateValues()
		{
			return ePreDefinedNumVals(0, 2, 0.1);
		}

		public override string DisplayName
		{
			get
			{
				return "Debt/Equity";
			}
		}
	}
}
