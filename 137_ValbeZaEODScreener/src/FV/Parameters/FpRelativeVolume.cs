/*
 * Provides the relative-volume filter choices as a static list of localized labels paired with
 * sh_relvol_ keys. The list is built once and exposed through the FilterParameter overrides.
 */
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpRelativeVolume : FilterParameter
    {
        #region Properties

        public override FilterParameterValue[] Values
        {
            get
            {
                return FpRelativeVolume.values;
            }
        }

        public override FilterParameterValue DefaultValue
        {
            get
            {
                return FilterParameterValue.AnyValue;
            }
        }

        public override string DisplayName
        {
            get
            {
                return Resources.FP_PB_Relative_Volume;
            }
        }

        #endregion

        /// <summary>
        /// Over thresholds run downward from 10 to 0.25, then under thresholds run from 2 to 0.1.
        /// Keys carry the threshold with its decimal point, e.g. "sh_relvol_o1.5". Some labels are
        /// built as Str_Above or Str_Below plus the number, so Str_Below + "  0.1" pairs with
        /// "sh_relvol_u0.1". Several others reuse resource strings named for quick ratio, beta or
        /// P/B.
        /// </summary>
        static FpRelativeVolume()
        {

            values = new FilterParameterValue[]{
										 FilterParameterValue.AnyValue,
										 new FilterParameterValue(Resources.FP_PB_Over_10,"sh_relvol_o10"),
										 new FilterParameterValue(Resources.FP_PB_Over_5,"sh_relvol_o5"),
										 new FilterParameterValue(Resources.FP_PB_Over_3,"sh_relvol_o3"),
										 new FilterParameterValue(Resources.FP_PB_Over_2,"sh_relvol_o2"),
										 new FilterParameterValue(Resources.FP_QuickRatio_Over_1_5,"sh_relvol_o1.5"),
										 new FilterParameterValue(Resources.FP_PB_Over_1,"sh_relvol_o1"),
										 new FilterParameterValue(Resources.Str_Above+"  0.75","sh_relvol_o0.75"),
										 new FilterParameterValue(Resources.FP_QuickRatio_Over_0_5,"sh_relvol_o0.5"),
										 new FilterParameterValue(Resources.Str_Above+"  0.25","sh_relvol_o0.25"),
										 new FilterParameterValue(Resources.FP_PB_Under_2,"sh_relvol_u2"),
										 new FilterParameterValue(Resources.FP_Beta_Under_1_5,"sh_relvol_u1.5"),
										 new FilterParameterValue(Resources.FP_PB_Under_1,"sh_relvol_u1"),
										 new FilterParameterValue(Resources.Str_Below+"  0.75","sh_relvol_u0.75"),
										 new FilterParameterValue(Resources.FP_QuickRatio_Under_0_5,"sh_relvol_u0.5"),
										 new FilterParameterValue(Resources.Str_Below+"  0.25","sh_relvol_u0.25"),
										 new FilterParameterValue(Resources.Str_Below+"  0.1","sh_relvol_u0.1")
									 };
        }

        /// <summary>
        /// Static and readonly: one array shared by all instances and assigned only in the static
        /// constructor.
        /// </summary>
        private static readonly FilterParameterValue[] values;
    }
}
