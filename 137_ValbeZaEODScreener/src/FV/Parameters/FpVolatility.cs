/*
 * Supplies the fixed choices for a volatility filter. After AnyValue come weekly thresholds
 * "ta_volatility_woN", followed by monthly thresholds "ta_volatility_moN". Every label is a named
 * resource string.
 */
using ValbeZa.API;
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
	/// <summary>
	/// The letter w or m after the underscore picks the period, and the matching resource names
	/// read Over, so "ta_volatility_mo12" pairs with the Month Over 12 label.
	/// </summary>
	internal class FpVolatility : FilterParameter
	{
		/// <summary>
		/// Returns the static array itself, so all callers and instances share one list.
		/// </summary>
		public override FilterParameterValue[] Values => values;

		/// <summary>
		/// Weekly codes use N from 3 through 10, then 12 and 15. Monthly codes start lower, at 2
		/// through 10, then 12 and 15. That gives 10 weekly and 11 monthly choices, or 22 entries
		/// with AnyValue.
		/// </summary>
		private static readonly FilterParameterValue[] values =
		{
			FilterParameterValue.AnyValue,
			new FilterParameterValue(
				Resources.FP_Volatility_Week___Over_3_, "ta_volatility_wo3"),
			new FilterParameterValue(
				Resources.FP_Volatility_Week___Over_4_, "ta_volatility_wo4"),
			new FilterParameterValue(
				Resources.FP_Volatility_Week___Over_5_, "ta_volatility_wo5"),
			new FilterParameterValue(
				Resources.FP_Volatility_Week___Over_6_, "ta_volatility_wo6"),
			new FilterParameterValue(
				Resources.FP_Volatility_Week___Over_7_, "ta_volatility_wo7"),
			new FilterParameterValue(
				Resources.FP_Volatility_Week___Over_8_, "ta_volatility_wo8"),
			new FilterParameterValue(
				Resources.FP_Volatility_Week___Over_9_, "ta_volatility_wo9"),
			new FilterParameterValue(
				Resources.FP_Volatility_Week___Over_10_, "ta_volatility_wo10"),
			new FilterParameterValue(
				Resources.FP_Volatility_Week___Over_12_, "ta_volatility_wo12"),
			new FilterParameterValue(
				Resources.FP_Volatility_Week___Over_15_, "ta_volatility_wo15"),
			new FilterParameterValue(
				Resources.FP_Volatility_Month___Over_2_, "ta_volatility_mo2"),
			new FilterParameterValue(
				Resources.FP_Volatility_Month___Over_3_, "ta_volatility_mo3"),
			new FilterParameterValue(
				Resources.FP_Volatility_Month___Over_4_, "ta_volatility_mo4"),
			new FilterParameterValue(
				Resources.FP_Volatility_Month___Over_5_, "ta_volatility_mo5"),
			new FilterParameterValue(
				Resources.FP_Volatility_Month___Over_6_, "ta_volatility_mo6"),
			new FilterParameterValue(
				Resources.FP_Volatility_Month___Over_7_, "ta_volatility_mo7"),
			new FilterParameterValue(
				Resources.FP_Volatility_Month___Over_8_, "ta_volatility_mo8"),
			new FilterParameterValue(
				Resources.FP_Volatility_Month___Over_9_, "ta_volatility_mo9"),
			new FilterParameterValue(
				Resources.FP_Volatility_Month___Over_10_, "ta_volatility_mo10"),
			new FilterParameterValue(
				Resources.FP_Volatility_Month___Over_12_, "ta_volatility_mo12"),
			new FilterParameterValue(
				Resources.FP_Volatility_Month___Over_15_, "ta_volatility_mo15")
		};
	}
}
