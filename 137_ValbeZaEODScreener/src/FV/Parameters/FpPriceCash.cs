/*
 * Defines the choices for a price-to-cash filter: AnyValue, a low and a high band, "u" and "o"
 * thresholds for each whole number from 1 to 10, and extra "o" thresholds at 20, 30, 40 and 50.
 * Codes begin "fa_pc_". Most labels are whole resource strings named for other parameters, and
 * only the 20-to-50 steps are built from Str_Above plus a literal number.
 */
using ValbeZa.Internal.Eod;

namespace ValbeZa.EODScreener.FV.Parameters
{
    class FpPriceCash : FilterParameter
    {
        /// <summary>
        /// The thresholds from 1 to 10 take their labels from FP_PB_Under_* and FP_PB_Over_*
        /// resources, and the high band takes its label from FP_PE_High___50_. Some of these are
        /// also used by FpPe and FpLtDebtEquity, so a text change there affects this list as well.
        /// Above 10 there are only "o" codes, so "fa_pc_o30" exists but no "u30" does. For example,
        /// "fa_pc_o40" is labelled Str_Above plus "  40".
        /// </summary>
        private static readonly FilterParameterValue[] AllValues = new FilterParameterValue[]
        {
            FilterParameterValue.AnyValue,
            new FilterParameterValue(Properties.Resources.FP_PriceCash_Low___3_, "fa_pc_low"),
            new FilterParameterValue(Properties.Resources.FP_PE_High___50_, "fa_pc_high"),
            new FilterParameterValue(Properties.Resources.FP_PB_Under_1, "fa_pc_u1"),
            new FilterParameterValue(Properties.Resources.FP_PB_Under_2, "fa_pc_u2"),
            new FilterParameterValue(Properties.Resources.FP_PB_Under_3, "fa_pc_u3"),
            new FilterParameterValue(Properties.Resources.FP_PB_Under_4, "fa_pc_u4"),
            new FilterParameterValue(Properties.Resources.FP_PB_Under_5, "fa_pc_u5"),
            new FilterParameterValue(Properties.Resources.FP_PB_Under_6, "fa_pc_u6"),
            new FilterParameterValue(Properties.Resources.FP_PB_Under_7, "fa_pc_u7"),
            new FilterParameterValue(Properties.Resources.FP_PB_Under_8, "fa_pc_u8"),
            new FilterParameterValue(Properties.Resources.FP_PB_Under_9, "fa_pc_u9"),
            new FilterParameterValue(Properties.Resources.FP_PB_Under_10, "fa_pc_u10"),
            new FilterParameterValue(Properties.Resources.FP_PB_Over_1, "fa_pc_o1"),
            new FilterParameterValue(Properties.Resources.FP_PB_Over_2, "fa_pc_o2"),
            new FilterParameterValue(Properties.Resources.FP_PB_Over_3, "fa_pc_o3"),
            new FilterParameterValue(Properties.Resources.FP_PB_Over_4, "fa_pc_o4"),
            new FilterParameterValue(Properties.Resources.FP_PB_Over_5, "fa_pc_o5"),
            new FilterParameterValue(Properties.Resources.FP_PB_Over_6, "fa_pc_o6"),
            new FilterParameterValue(Properties.Resources.FP_PB_Over_7, "fa_pc_o7"),
            new FilterParameterValue(Properties.Resources.FP_PB_Over_8, "fa_pc_o8"),
            new FilterParameterValue(Properties.Resources.FP_PB_Over_9, "fa_pc_o9"),
            new FilterParameterValue(Properties.Resources.FP_PB_Over_10, "fa_pc_o10"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  20", "fa_pc_o20"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  30", "fa_pc_o30"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  40", "fa_pc_o40"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  50", "fa_pc_o50")
        };

        public override FilterParameterValue[] Values
        {
            get
            {
                // Returns the shared static array without copying it.
                return AllValues;
            }
        }

        public override FilterParameterValue DefaultValue
        {
            get
            {
                // AnyValue, matching the head of AllValues.
                return FilterParameterValue.AnyValue;
            }
        }

        public override string DisplayName
        {
            get
            {
                // Heading looked up from the str_price_cash resource.
                return Properties.Resources.str_price_cash;
            }
        }
    }
}
