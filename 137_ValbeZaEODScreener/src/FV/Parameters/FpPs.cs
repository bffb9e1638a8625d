/*
 * Defines the P/S filter choices as a static list of localized labels paired with fa_ps_ keys. The
 * list is built once and exposed through the FilterParameter overrides for Values, DefaultValue
 * and DisplayName.
 */
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpPs : FilterParameter
    {
        #region Properties

        /// <summary>
        /// Returns the shared array itself, so the entry order defined below is the order callers
        /// see.
        /// </summary>
        public override FilterParameterValue[] Values
        {
            get
            {
                return FpPs.values;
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
                return Resources.FP_PB_P_S;
            }
        }

        #endregion

        /// <summary>
        /// After AnyValue come a low choice and a high choice, then thresholds under 1 to 10 and
        /// over 1 to 10, keyed fa_ps_u{n} and fa_ps_o{n}. For example, FP_PB_Under_3 pairs with
        /// "fa_ps_u3". The under and over labels are FP_PB_ resource strings, and FpRelativeVolume
        /// also uses FP_PB_Under_1, FP_PB_Under_2 and several FP_PB_Over_ strings, so rewording one
        /// changes the labels in both filters.
        /// </summary>
        static FpPs()
        {
            values = new FilterParameterValue[]{
									FilterParameterValue.AnyValue,
									new FilterParameterValue(Resources.FP_PB_Low___1_,"fa_ps_low"),
									new FilterParameterValue(Resources.FP_PS_High___10_,"fa_ps_high"),
									new FilterParameterValue(Resources.FP_PB_Under_1,"fa_ps_u1"),
									new FilterParameterValue(Resources.FP_PB_Under_2,"fa_ps_u2"),
									new FilterParameterValue(Resources.FP_PB_Under_3,"fa_ps_u3"),
									new FilterParameterValue(Resources.FP_PB_Under_4,"fa_ps_u4"),
									new FilterParameterValue(Resources.FP_PB_Under_5,"fa_ps_u5"),
									new FilterParameterValue(Resources.FP_PB_Under_6,"fa_ps_u6"),
									new FilterParameterValue(Resources.FP_PB_Under_7,"fa_ps_u7"),
									new FilterParameterValue(Resources.FP_PB_Under_8,"fa_ps_u8"),
									new FilterParameterValue(Resources.FP_PB_Under_9,"fa_ps_u9"),
									new FilterParameterValue(Resources.FP_PB_Under_10,"fa_ps_u10"),
									new FilterParameterValue(Resources.FP_PB_Over_1,"fa_ps_o1"),
									new FilterParameterValue(Resources.FP_PB_Over_2,"fa_ps_o2"),
									new FilterParameterValue(Resources.FP_PB_Over_3,"fa_ps_o3"),
									new FilterParameterValue(Resources.FP_PB_Over_4,"fa_ps_o4"),
									new FilterParameterValue(Resources.FP_PB_Over_5,"fa_ps_o5"),
									new FilterParameterValue(Resources.FP_PB_Over_6,"fa_ps_o6"),
									new FilterParameterValue(Resources.FP_PB_Over_7,"fa_ps_o7"),
									new FilterParameterValue(Resources.FP_PB_Over_8,"fa_ps_o8"),
									new FilterParameterValue(Resources.FP_PB_Over_9,"fa_ps_o9"),
									new FilterParameterValue(Resources.FP_PB_Over_10,"fa_ps_o10")
								};
        }

        /// <summary>
        /// Set once by the static constructor and shared by every FpPs instance.
        /// </summary>
        private static readonly FilterParameterValue[] values;
    }
}
