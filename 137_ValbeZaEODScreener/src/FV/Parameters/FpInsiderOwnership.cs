/*
 * Supplies the fixed choices for an insider-ownership filter. After AnyValue come three level
 * codes (low, high, veryhigh), then "sh_insiderown_oN" thresholds for N from 10 to 90 in steps of
 * 10. Values returns the shared static array.
 */
using ValbeZa.API;
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
	internal class FpInsiderOwnership : FilterParameter
	{
		public override FilterParameterValue[] Values => values;

		/// <summary>
		/// The 10, 20 and 30 labels come from named resource strings. The 40 through 90 labels join
		/// Str_Above with a literal percentage such as "  40%", giving twelve entries after
		/// AnyValue.
		/// </summary>
		private static readonly FilterParameterValue[] values =
		{
			FilterParameterValue.AnyValue,
			new FilterParameterValue(
				Resources.FP_FloatShort_Low___5__, "sh_insiderown_low"),
			new FilterParameterValue(
				Resources.FP_InsiderOwnership_High___30__, "sh_insiderown_high"),
			new FilterParameterValue(
				Resources.FP_InsiderOwnership_Very_High___50__, "sh_insiderown_veryhigh"),
			new FilterParameterValue(
				Resources.FP_EPSGrowth_Over_10, "sh_insiderown_o10"),
			new FilterParameterValue(
				Resources.FP_EPSGrowth_Over_20, "sh_insiderown_o20"),
			new FilterParameterValue(
				Resources.FP_EPSGrowth_Over_30, "sh_insiderown_o30"),
			new FilterParameterValue(
				Resources.Str_Above + "  40%", "sh_insiderown_o40"),
			new FilterParameterValue(
				Resources.Str_Above + "  50%", "sh_insiderown_o50"),
			new FilterParameterValue(
				Resources.Str_Above + "  60%", "sh_insiderown_o60"),
			new FilterParameterValue(
				Resources.Str_Above + "  70%", "sh_insiderown_o70"),
			new FilterParameterValue(
				Resources.Str_Above + "  80%", "sh_insiderown_o80"),
			new FilterParameterValue(
				Resources.Str_Above + "  90%", "sh_insiderown_o90")
		};
	}
}
