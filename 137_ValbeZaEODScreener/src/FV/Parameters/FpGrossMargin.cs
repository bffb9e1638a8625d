/*
 * Supplies the choices for the filter headed by Resources.FP_GrossMargin, pairing each label with
 * a code starting with "fa_grossmargin_". The labels come partly from resource entries also used
 * by other parameter classes (EPSGrowth, NetProfitMargin, PayoutRatio, InstitutionalTransactions
 * keys). The rest are built by joining Resources.Str_Below or Str_Above with a literal percentage.
 * Values exposes the single static array, DefaultValue names its first entry, and DisplayName
 * gives the heading.
 */
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
    /// <summary>
    /// Holds no per-instance data. Two instances report identical choices and defaults.
    /// </summary>
    class FpGrossMargin : FilterParameter
    {
        /// <summary>
        /// Order after AnyValue: positive, negative and high bands; Under thresholds descending
        /// from 90 through 0 to -100; then Over thresholds ascending from 0 to 90. Where no
        /// resource entry fits, the label is concatenated: Resources.Str_Above + "  35%" yields the
        /// Str_Above text, two spaces, then "35%", paired with "fa_grossmargin_o35". Negative Under
        /// codes keep the minus sign in the suffix, as "u-70". All label texts are captured once,
        /// when the field is initialized, so they do not follow later changes to the resource
        /// culture.
        /// </summary>
        private static readonly FilterParameterValue[] values = new FilterParameterValue[] { FilterParameterValue.AnyValue,
            new FilterParameterValue(Resources.FP_GrossMargin_Postive___0__,                     "fa_grossmargin_pos"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Negative,                     "fa_grossmargin_neg"),
            new FilterParameterValue(Resources.FP_PayoutRatio_High___50__,                         "fa_grossmargin_high"),
            new FilterParameterValue(Resources.FP_NetProfitMargin_Under_90_,                   "fa_grossmargin_u90"),
            new FilterParameterValue(Resources.FP_NetProfitMargin_Under_80_,                   "fa_grossmargin_u80"),
            new FilterParameterValue(Resources.FP_NetProfitMargin_Under_70_,                   "fa_grossmargin_u70"),
            new FilterParameterValue(Resources.FP_NetProfitMargin_Under_60_,                   "fa_grossmargin_u60"),
            new FilterParameterValue(Resources.FP_NetProfitMargin_Under_50_,                   "fa_grossmargin_u50"),
            new FilterParameterValue(Resources.FP_NetProfitMargin_Under_45_,                   "fa_grossmargin_u45"),
            new FilterParameterValue(Resources.FP_NetProfitMargin_Under_40_,                   "fa_grossmargin_u40"),
            new FilterParameterValue(Resources.FP_NetProfitMargin_Under_35_,                   "fa_grossmargin_u35"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_30,                      "fa_grossmargin_u30"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_25,                      "fa_grossmargin_u25"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_20,                      "fa_grossmargin_u20"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_15,                      "fa_grossmargin_u15"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_10,                      "fa_grossmargin_u10"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_5,                      "fa_grossmargin_u5"),
            new FilterParameterValue(Resources.FP_NetProfitMargin_Under_0_,                   "fa_grossmargin_u0"),

            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__10_,                      "fa_grossmargin_u-10"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__20_,                      "fa_grossmargin_u-20"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__30_,                      "fa_grossmargin_u-30"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__50_,                      "fa_grossmargin_u-50"),
            new FilterParameterValue(Resources.Str_Below+"  -70%",                      "fa_grossmargin_u-70"),
            new FilterParameterValue(Resources.Str_Below+"  -100%",                      "fa_grossmargin_u-100"),
            new FilterParameterValue(Resources.Str_Above+"  0%",                       "fa_grossmargin_o0"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_5,                       "fa_grossmargin_o5"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_10,                       "fa_grossmargin_o10"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_15,                       "fa_grossmargin_o15"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_20,                       "fa_grossmargin_o20"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_25,                       "fa_grossmargin_o25"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_30,                       "fa_grossmargin_o30"),
            new FilterParameterValue(Resources.Str_Above+"  35%",                       "fa_grossmargin_o35"),
            new FilterParameterValue(Resources.Str_Above+"  40%",                       "fa_grossmargin_o40"),
            new FilterParameterValue(Resources.Str_Above+"  45%",                       "fa_grossmargin_o45"),
            new FilterParameterValue(Resources.Str_Above+"  50%",                       "fa_grossmargin_o50"),
            new FilterParameterValue(Resources.Str_Above+"  60%",                       "fa_grossmargin_o60"),
            new FilterParameterValue(Resources.Str_Above+"  70%",                       "fa_grossmargin_o70"),
            new FilterParameterValue(Resources.Str_Above+"  80%",                       "fa_grossmargin_o80"),
            new FilterParameterValue(Resources.Str_Above+"  90%",                       "fa_grossmargin_o90")
        };

        /// <summary>
        /// Returns the one static array. The same object reaches every caller, and its element
        /// order is the order written in the initializer.
        /// </summary>
        public override FilterParameterValue[] Values
        {
            get
            {
                return values;
            }
        }

        /// <summary>
        /// The same AnyValue object that opens values, so the default is always present in the
        /// list.
        /// </summary>
        public override FilterParameterValue DefaultValue
        {
            get
            {
                return FilterParameterValue.AnyValue;
            }
        }

        /// <summary>
        /// Read from Resources at each call, whereas the option labels were fixed at
        /// initialization.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return Resources.FP_GrossMargin;
            }
        }
    }
}
