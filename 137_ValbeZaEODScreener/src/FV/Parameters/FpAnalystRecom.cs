/*
 * Supplies a fixed list of choices for an analyst-recommendation filter, each pairing a localized
 * label with an "an_recom_…" code string. A static array backs the Values override.
 * FilterParameterValue.AnyValue comes first, followed by seven graded choices from strong buy to
 * strong sell.
 */
using ValbeZa.API;
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
	internal class FpAnalystRecom : FilterParameter
	{
		public override FilterParameterValue[] Values => values;

		/// <summary>
		/// Built once per type and shared by every instance, because Values returns this same array
		/// rather than a copy.
		/// </summary>
		private static readonly FilterParameterValue[] values =
		{
			FilterParameterValue.AnyValue,
			new FilterParameterValue(
				Resources.FP_AnalystRecom_Strongbuy__1_, "an_recom_strongbuy"),
			new FilterParameterValue(
				Resources.FP_AnalystRecom_Buy_or_better, "an_recom_buybetter"),
			new FilterParameterValue(
				Resources.FP_AnalystRecom_Buy, "an_recom_buy"),
			new FilterParameterValue(
				Resources.FP_AnalystRecom_Hold, "an_recom_hold"),
			new FilterParameterValue(
				Resources.FP_AnalystRecom_Sell, "an_recom_sell"),
			new FilterParameterValue(
				Resources.FP_AnalystRecom_Sell_or_worse, "an_recom_sellworse"),
			new FilterParameterValue(
				Resources.FP_AnalystRecom_Strong_sell__5_, "an_recom_strongsell")
		};
	}
}
