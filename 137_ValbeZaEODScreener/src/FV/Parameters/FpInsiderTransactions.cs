/*
 * Supplies the choices for the filter headed by Resources.FP_InsiderTransactions, each pairing a
 * label with a code starting with "sh_insidertrans_". Most labels are resource entries shared with
 * other parameter classes. The outer thresholds are built by joining Resources.Str_Below or
 * Str_Above with a literal percentage. The static array is returned by Values, its first entry by
 * DefaultValue, and the heading by DisplayName.
 */
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
    /// <summary>
    /// Stateless subclass of FilterParameter. Its answers depend only on the static array and on
    /// Resources.
    /// </summary>
    class FpInsiderTransactions : FilterParameter
    {
        /// <summary>
        /// Order after AnyValue: very negative, negative, positive and very positive bands. Then
        /// Under thresholds rise from -90 to -5, and Over thresholds rise from 5 to 90. From -50 to
        /// 50 the step is 5 and labels come from the InstitutionalTransactions resource keys.
        /// Beyond that the step is 10 and labels are concatenated, as Resources.Str_Above + "
        /// +60%", which carries an explicit plus sign, paired with "sh_insidertrans_o60". Each code
        /// suffix repeats its label's signed threshold.
        /// </summary>
        private static readonly FilterParameterValue[] values = new FilterParameterValue[] { FilterParameterValue.AnyValue,
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Very_Negative___20__,                     "sh_insidertrans_veryneg"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Negative,                     "sh_insidertrans_neg"),
            new FilterParameterValue(Resources.FP_EPSGrowthPast5Years_Positive,                         "sh_insidertrans_pos"),
            new FilterParameterValue(Resources.FP_InsiderTransactions_Very_Positive___20__,                    "sh_insidertrans_verypos"),
            new FilterParameterValue(Resources.Str_Below+"  -90%",                      "sh_insidertrans_u-90"),
            new FilterParameterValue(Resources.Str_Below+"  -80%",                      "sh_insidertrans_u-80"),
            new FilterParameterValue(Resources.Str_Below+"  -70%",                      "sh_insidertrans_u-70"),
            new FilterParameterValue(Resources.Str_Below+"  -60%",                      "sh_insidertrans_u-60"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__50_,                      "sh_insidertrans_u-50"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__45_,                      "sh_insidertrans_u-45"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__40_,                      "sh_insidertrans_u-40"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__35_,                      "sh_insidertrans_u-35"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__30_,                      "sh_insidertrans_u-30"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__25_,                      "sh_insidertrans_u-25"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__20_,                      "sh_insidertrans_u-20"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__15_,                      "sh_insidertrans_u-15"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__10_,                      "sh_insidertrans_u-10"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__5_,                      "sh_insidertrans_u-5"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__5_,                       "sh_insidertrans_o5"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__10_,                       "sh_insidertrans_o10"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__15_,                       "sh_insidertrans_o15"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__20_,                       "sh_insidertrans_o20"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__25_,                       "sh_insidertrans_o25"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__30_,                       "sh_insidertrans_o30"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__35_,                       "sh_insidertrans_o35"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__40_,                       "sh_insidertrans_o40"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__45_,                       "sh_insidertrans_o45"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__50_,                       "sh_insidertrans_o50"),
            new FilterParameterValue(Resources.Str_Above+"  +60%",                       "sh_insidertrans_o60"),
            new FilterParameterValue(Resources.Str_Above+"  +70%",                       "sh_insidertrans_o70"),
            new FilterParameterValue(Resources.Str_Above+"  +80%",                       "sh_insidertrans_o80"),
            new FilterParameterValue(Resources.Str_Above+"  +90%",                       "sh_insidertrans_o90")
        };

        /// <summary>
        /// Hands out the shared static array rather than a copy, in declaration order.
        /// </summary>
        public override FilterParameterValue[] Values
        {
            get
            {
                return values;
            }
        }

        /// <summary>
        /// Same object as the first element of values, so the default choice is always listed.
        /// </summary>
        public override FilterParameterValue DefaultValue
        {
            get
            {
                return FilterParameterValue.AnyValue;
            }
        }

        /// <summary>
        /// Heading text, fetched from Resources on every call.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return Resources.FP_InsiderTransactions;
            }
        }
    }
}
