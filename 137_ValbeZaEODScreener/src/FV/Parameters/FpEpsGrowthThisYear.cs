/*
 * Supplies the fixed list of choices for the EPS growth filter headed by
 * Resources.FP_EPSGrowthThisYear, with each choice pairing a resource text and a code starting
 * with "fa_epsyoy_". The list uses the same label resources, in the same order, as
 * FpEpsGrowthQtrOverQtr. Only the code prefix differs, so both filters show identical option text.
 * Values returns the static array, DefaultValue its first entry, and DisplayName the heading.
 */
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
    /// <summary>
    /// Has no instance state. All of its behaviour comes from the static array and the three
    /// overridden properties.
    /// </summary>
    class FpEpsGrowthThisYear : FilterParameter
    {
        /// <summary>
        /// Built once, at type initialization. The Under and Over entries step by 5 from 5 to 30,
        /// and each code suffix repeats its label's number, as FP_EPSGrowth_Over_25 with
        /// "fa_epsyoy_o25". Editing one of these shared resource entries changes the text in the
        /// other parameter classes that use it.
        /// </summary>
        private static readonly FilterParameterValue[] values = new FilterParameterValue[] { FilterParameterValue.AnyValue,
            new FilterParameterValue(Resources.FP_EPSGrowth_Negative,                     "fa_epsyoy_neg"),
            new FilterParameterValue(Resources.FP_EPSGrowthPast5Years_Positive,                    "fa_epsyoy_pos"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Positive_Low_From_0_To_10,                   "fa_epsyoy_poslow"),
            new FilterParameterValue(Resources.FP_EPSGrowth_High_25,                     "fa_epsyoy_high"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_5,                      "fa_epsyoy_u5"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_10,                      "fa_epsyoy_u10"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_15,                      "fa_epsyoy_u15"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_20,                      "fa_epsyoy_u20"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_25,                      "fa_epsyoy_u25"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_30,                      "fa_epsyoy_u30"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_5,                       "fa_epsyoy_o5"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_10,                       "fa_epsyoy_o10"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_15,                       "fa_epsyoy_o15"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_20,                       "fa_epsyoy_o20"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_25,                       "fa_epsyoy_o25"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_30,                       "fa_epsyoy_o30")
        };

        /// <summary>
        /// Every caller gets the same array object that the static field holds.
        /// </summary>
        public override FilterParameterValue[] Values
        {
            get
            {
                return values;
            }
        }

        /// <summary>
        /// Matches the first element of values, so a fresh filter starts on the AnyValue choice.
        /// </summary>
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
                return Resources.FP_EPSGrowthThisYear;
            }
        }
    }
}
