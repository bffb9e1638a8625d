/*
 * Lists the fixed choices whose codes carry the fa_sales5years_ prefix, as a FilterParameter
 * subclass. A static array made once pairs resource labels with codes. The overrides return that
 * array, AnyValue as the default and a resource display name.
 */
namespace ValbeZa.EODScreener.FV.Parameters
{
    class FpSalesGrowthPast5Years : FilterParameter
    {
        /// <summary>
        /// AnyValue comes first, then the neg, pos, poslow and high bands, then six u entries and
        /// six o entries, each set for 5 to 30 in steps of 5. Every label reuses an FP_EPSGrowth
        /// resource, so editing one of those resource strings changes the text in each list that
        /// uses it.
        /// </summary>
        private static readonly FilterParameterValue[] ValuesSales =
        {
            FilterParameterValue.AnyValue,
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Negative, "fa_sales5years_neg"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowthPast5Years_Positive, "fa_sales5years_pos"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Positive_Low_From_0_To_10, "fa_sales5years_poslow"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_High_25, "fa_sales5years_high"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Under_5, "fa_sales5years_u5"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Under_10, "fa_sales5years_u10"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Under_15, "fa_sales5years_u15"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Under_20, "fa_sales5years_u20"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Under_25, "fa_sales5years_u25"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Under_30, "fa_sales5years_u30"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Over_5, "fa_sales5years_o5"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Over_10, "fa_sales5years_o10"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Over_15, "fa_sales5years_o15"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Over_20, "fa_sales5years_o20"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Over_25, "fa_sales5years_o25"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Over_30, "fa_sales5years_o30"),
        };

        /// <summary>
        /// Returns the shared array itself; callers must treat it as read-only.
        /// </summary>
        public override FilterParameterValue[] Values => ValuesSales;
        public override FilterParameterValue DefaultValue => FilterParameterValue.AnyValue;
        public override string DisplayName => Properties.Resources.FpSalesGrowthPast5Years_DisplayName_;
    }
}
