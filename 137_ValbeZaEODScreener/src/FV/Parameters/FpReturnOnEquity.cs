/*
 * Supplies the fixed choices for a return-on-equity filter as label/code pairs returned through
 * Values. After AnyValue come four sign or size bands (pos, neg, verypos, veryneg), then
 * percentage thresholds "fa_roe_u-N" and "fa_roe_oN" in steps of 5.
 */
using ValbeZa.API;
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
	/// <summary>
	/// Every label here is a named resource string; none is built by concatenation. Values hands
	/// out the one static array shared by all instances.
	/// </summary>
	internal class FpReturnOnEquity : FilterParameter
	{
		public override FilterParameterValue[] Values => values;

		/// <summary>
		/// The under list goes from -50 up to -5 and the over list from 5 up to 50, with ten codes
		/// each. That makes 25 entries including AnyValue. The minus sign is part of the code
		/// string itself, as in "fa_roe_u-50".
		/// </summary>
		private static readonly FilterParameterValue[] values =
		{
			FilterParameterValue.AnyValue,
			new FilterParameterValue(
				Resources.FP_EPSGrowthPast5Years_Positive, "fa_roe_pos"),
			new FilterParameterValue(
				Resources.FP_EPSGrowth_Negative, "fa_roe_neg"),
			new FilterParameterValue(
				Resources.FP_ReturnOnEquity_Very_Positive___30__, "fa_roe_verypos"),
			new FilterParameterValue(
				Resources.FP_ReturnOnAssets_Very_Negative____15__, "fa_roe_veryneg"),
			new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__50_, "fa_roe_u-50"), new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__45_, "fa_roe_u-45"), new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__40_, "fa_roe_u-40"), new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__35_, "fa_roe_u-35"), new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__30_, "fa_roe_u-30"), new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__25_, "fa_roe_u-25"), new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__20_, "fa_roe_u-20"), new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__15_, "fa_roe_u-15"), new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__10_, "fa_roe_u-10"), new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__5_, "fa_roe_u-5"), new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__5_, "fa_roe_o5"), new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__10_, "fa_roe_o10"), new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__15_, "fa_roe_o15"), new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__20_, "fa_roe_o20"), new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__25_, "fa_roe_o25"), new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__30_, "fa_roe_o30"), new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__35_, "fa_roe_o35"), new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__40_, "fa_roe_o40"), new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__45_, "fa_roe_o45"), new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__50_, "fa_roe_o50")
		};
	}
}
