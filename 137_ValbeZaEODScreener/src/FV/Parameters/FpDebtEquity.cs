/*
 * Supplies the fixed choices for a debt-to-equity filter. After AnyValue come two band codes
 * (high, low) and then threshold codes: "fa_debteq_uN" for below N and "fa_debteq_oN" for above N.
 * The static array is returned as-is by Values, so every instance sees one shared list.
 */
using ValbeZa.API;
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
	/// <summary>
	/// Twenty-two entries follow AnyValue. The "below" thresholds run downward from 1 to 0.1, then
	/// the "above" thresholds run upward from 0.1 to 1, each in steps of 0.1.
	/// </summary>
	internal class FpDebtEquity : FilterParameter
	{
		/// <summary>
		/// Values returns the array reference itself, not a copy. Changing an element through it
		/// changes the list for every instance.
		/// </summary>
		public override FilterParameterValue[] Values => values;

		/// <summary>
		/// The labels for 1 and 0.5 are named resource strings. The other thresholds join a
		/// localized Str_Below or Str_Above prefix to a literal number after two spaces, for
		/// example Str_Below + "  0.9".
		/// </summary>
		private static readonly FilterParameterValue[] values =
		{
			FilterParameterValue.AnyValue,
			new FilterParameterValue(
				Resources.FP_LTDebtEquity_High___0_5_, "fa_debteq_high"),
			new FilterParameterValue(
				Resources.FP_LTDebtEquity_Low___0_1_, "fa_debteq_low"),
			new FilterParameterValue(
				Resources.FP_PB_Under_1, "fa_debteq_u1"),
			new FilterParameterValue(
				Resources.Str_Below + "  0.9", "fa_debteq_u0.9"),
			new FilterParameterValue(
				Resources.Str_Below + "  0.8", "fa_debteq_u0.8"),
			new FilterParameterValue(
				Resources.Str_Below + "  0.7", "fa_debteq_u0.7"),
			new FilterParameterValue(
				Resources.Str_Below + "  0.6", "fa_debteq_u0.6"),
			new FilterParameterValue(
				Resources.FP_QuickRatio_Under_0_5, "fa_debteq_u0.5"),
			new FilterParameterValue(
				Resources.Str_Below + "  0.4", "fa_debteq_u0.4"),
			new FilterParameterValue(
				Resources.Str_Below + "  0.3", "fa_debteq_u0.3"),
			new FilterParameterValue(
				Resources.Str_Below + "  0.2", "fa_debteq_u0.2"),
			new FilterParameterValue(
				Resources.Str_Below + "  0.1", "fa_debteq_u0.1"),
			new FilterParameterValue(
				Resources.Str_Above + "  0.1", "fa_debteq_o0.1"),
			new FilterParameterValue(
				Resources.Str_Above + "  0.2", "fa_debteq_o0.2"),
			new FilterParameterValue(
				Resources.Str_Above + "  0.3", "fa_debteq_o0.3"),
			new FilterParameterValue(
				Resources.Str_Above + "  0.4", "fa_debteq_o0.4"),
			new FilterParameterValue(
				Resources.FP_QuickRatio_Over_0_5, "fa_debteq_o0.5"),
			new FilterParameterValue(
				Resources.Str_Above + "  0.6", "fa_debteq_o0.6"),
			new FilterParameterValue(
				Resources.Str_Above + "  0.7", "fa_debteq_o0.7"),
			new FilterParameterValue(
				Resources.Str_Above + "  0.8", "fa_debteq_o0.8"),
			new FilterParameterValue(
				Resources.Str_Above + "  0.9", "fa_debteq_o0.9"),
			new FilterParameterValue(
				Resources.FP_PB_Over_1, "fa_debteq_o1")
		};
	}
}
