/*
 * Defines the fixed choices for an average true range filter as a FilterParameter subclass. One
 * static array lists AnyValue followed by threshold entries. The overrides return that array,
 * AnyValue as the default and a resource display name. Each entry's code is ta_averagetruerange_
 * followed by o or u and a number.
 */
namespace ValbeZa.EODScreener.FV.Parameters
{
    class FpAverageTrueRange : FilterParameter
    {
        /// <summary>
        /// AnyValue comes first, then twelve o entries for 0.25, 0.5, 0.75, 1 and on to 5 in steps
        /// of 0.5, then twelve u entries over the same twelve numbers. Some labels come from named
        /// resources, while others are built from Str_Above or Str_Below.
        /// </summary>
        private static readonly FilterParameterValue[] ValuesAverageTrueRange =
        {
            FilterParameterValue.AnyValue,
            new FilterParameterValue(Properties.Resources.Str_Above + "  0.25", "ta_averagetruerange_o0.25"),
            new FilterParameterValue(Properties.Resources.FP_QuickRatio_Over_0_5, "ta_averagetruerange_o0.5"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  0.75","ta_averagetruerange_o0.75"),
            new FilterParameterValue(Properties.Resources.FP_PB_Over_1, "ta_averagetruerange_o1"),
            new FilterParameterValue(Properties.Resources.FP_QuickRatio_Over_1_5, "ta_averagetruerange_o1.5"),
            new FilterParameterValue(Properties.Resources.FP_PB_Over_2, "ta_averagetruerange_o2"),
            new FilterParameterValue(Properties.Resources.FP_Beta_Over_2_5,"ta_averagetruerange_o2.5"),
            new FilterParameterValue(Properties.Resources.FP_PB_Over_3, "ta_averagetruerange_o3"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  3.5", "ta_averagetruerange_o3.5" ),
            new FilterParameterValue(Properties.Resources.FP_PB_Over_4, "ta_averagetruerange_o4"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  4.5", "ta_averagetruerange_o4.5"),
            new FilterParameterValue(Properties.Resources.FP_PB_Over_5, "ta_averagetruerange_o5"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  0.25" , "ta_averagetruerange_u0.25"),
            new FilterParameterValue(Properties.Resources.FP_QuickRatio_Under_0_5, "ta_averagetruerange_u0.5"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  0.75" , "ta_averagetruerange_u0.75"),
            new FilterParameterValue(Properties.Resources.FP_PB_Under_1, "ta_averagetruerange_u1"),
            new FilterParameterValue(Properties.Resources.FP_Beta_Under_1_5, "ta_averagetruerange_u1.5"),
            new FilterParameterValue(Properties.Resources.FP_PB_Under_2, "ta_averagetruerange_u2"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  2.5", "ta_averagetruerange_u2.5"),
            new FilterParameterValue(Properties.Resources.FP_PB_Under_3, "ta_averagetruerange_u3"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  3.5", "ta_averagetruerange_u3.5"),
            new FilterParameterValue(Properties.Resources.FP_PB_Under_4, "ta_averagetruerange_u4"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  4.5" , "ta_averagetruerange_u4.5"),
            new FilterParameterValue(Properties.Resources.FP_PB_Under_5, "ta_averagetruerange_u5"),
        };

        /// <summary>
        /// Hands back the shared static array, not a copy, so callers must treat it as read-only.
        /// </summary>
        public override FilterParameterValue[] Values => ValuesAverageTrueRange;
        /// <summary>
        /// Matches the first entry of the array, keeping the default inside the offered list.
        /// </summary>
        public override FilterParameterValue DefaultValue => FilterParameterValue.AnyValue;
        public override string DisplayName => Properties.Resources.FpAverageTrueRange_DisplayName_;
    }
}
