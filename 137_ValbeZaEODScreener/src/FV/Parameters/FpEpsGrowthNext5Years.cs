/*
 * Supplies the choices for a forward five-year EPS growth filter: a fixed table of label and code
 * pairs, a default and a heading, each exposed through an override of FilterParameter. Every label
 * is a localized resource string and every code begins "fa_estltgrowth_". Because the table is
 * static and readonly, it is built once per process and the field cannot be reassigned.
 */
using ValbeZa.Internal.Eod;

namespace ValbeZa.EODScreener.FV.Parameters
{
    /// <summary>
    /// Holds no instance state, so every instance reports the same table, default and heading.
    /// </summary>
    class FpEpsGrowthNext5Years : FilterParameter
    {
        /// <summary>
        /// Entries stay in the order listed: AnyValue first, then the negative, positive, poslow
        /// and high bands, then six "u" codes and six "o" codes for 5 to 30 in steps of 5. The
        /// negative and positive labels come from resources shared with FpReturnOnAssets, so
        /// editing those texts changes both lists.
        /// </summary>
        private static readonly FilterParameterValue[] AllValues = new FilterParameterValue[]
        {
            FilterParameterValue.AnyValue,
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Negative, "fa_estltgrowth_neg"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowthPast5Years_Positive, "fa_estltgrowth_pos"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowthNext5Years_Positive_Low___10__, "fa_estltgrowth_poslow"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_High_25, "fa_estltgrowth_high"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Under_5, "fa_estltgrowth_u5"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Under_10, "fa_estltgrowth_u10"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Under_15, "fa_estltgrowth_u15"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Under_20, "fa_estltgrowth_u20"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Under_25, "fa_estltgrowth_u25"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Under_30, "fa_estltgrowth_u30"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Over_5, "fa_estltgrowth_o5"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Over_10, "fa_estltgrowth_o10"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Over_15, "fa_estltgrowth_o15"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Over_20, "fa_estltgrowth_o20"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Over_25, "fa_estltgrowth_o25"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Over_30, "fa_estltgrowth_o30")
        };

        public override FilterParameterValue[] Values
        {
            get
            {
                // Returns the static array itself, not a copy, so a write into one of its slots
                // would be seen by every instance.
                return AllValues;
            }
        }

        public override FilterParameterValue DefaultValue
        {
            get
            {
                // The default is the same AnyValue member that heads AllValues, so it is one of
                // the listed choices.
                return FilterParameterValue.AnyValue;
            }
        }

        public override string DisplayName
        {
            get
            {
                return Properties.Resources.FP_EPSGrowth_Fwd_5_Yrs;
            }
        }
    }
}
