/*
 * Supplies the fixed list of choices for one EPS growth filter, whose heading comes from
 * Resources.FP_EPSGrowthQtrOverQtr. Each choice pairs a text from the generated Resources class
 * with a code string starting with "fa_epsqoq_". The list is one static array built when the class
 * is first initialized. Values hands out that array, DefaultValue points at its first entry, and
 * DisplayName supplies the heading.
 */
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
    /// <summary>
    /// Overrides only Values, DefaultValue and DisplayName. It holds no instance fields, so every
    /// instance gives the same answers.
    /// </summary>
    class FpEpsGrowthQtrOverQtr : FilterParameter
    {
        /// <summary>
        /// Entries run in this order: AnyValue, then the sign and band choices, then Under 5 to 30
        /// and Over 5 to 30 in steps of 5. Each code suffix carries the same threshold as its
        /// label, so FP_EPSGrowth_Under_15 goes with "fa_epsqoq_u15". The label texts are read from
        /// Resources once, when this field is initialized.
        /// </summary>
        private static readonly FilterParameterValue[] values = new FilterParameterValue[] { FilterParameterValue.AnyValue,
            new FilterParameterValue(Resources.FP_EPSGrowth_Negative,                     "fa_epsqoq_neg"),
            new FilterParameterValue(Resources.FP_EPSGrowthPast5Years_Positive,                    "fa_epsqoq_pos"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Positive_Low_From_0_To_10,                   "fa_epsqoq_poslow"),
            new FilterParameterValue(Resources.FP_EPSGrowth_High_25,                     "fa_epsqoq_high"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_5,                      "fa_epsqoq_u5"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_10,                      "fa_epsqoq_u10"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_15,                      "fa_epsqoq_u15"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_20,                      "fa_epsqoq_u20"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_25,                      "fa_epsqoq_u25"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_30,                      "fa_epsqoq_u30"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_5,                       "fa_epsqoq_o5"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_10,                       "fa_epsqoq_o10"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_15,                       "fa_epsqoq_o15"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_20,                       "fa_epsqoq_o20"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_25,                       "fa_epsqoq_o25"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_30,                       "fa_epsqoq_o30")
        };

        /// <summary>
        /// Returns the same array object on every call and for every instance, in the order
        /// declared above.
        /// </summary>
        public override FilterParameterValue[] Values
        {
            get
            {
                return values;
            }
        }

        /// <summary>
        /// Returns AnyValue, which is also the first element of values, so the default is always
        /// one of the listed choices.
        /// </summary>
        public override FilterParameterValue DefaultValue
        {
            get
            {
                return FilterParameterValue.AnyValue;
            }
        }

        /// <summary>
        /// Unlike the choice labels, the heading is read from Resources on each call.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return Resources.FP_EPSGrowthQtrOverQtr;
            }
        }
    }
}
