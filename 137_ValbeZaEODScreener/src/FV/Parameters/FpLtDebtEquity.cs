/*
 * Builds the choices for a long-term debt to equity filter: AnyValue, a high and a low band, then
 * thresholds below and above each tenth from 0.1 to 1. Most labels join Str_Below or Str_Above
 * with two spaces and a literal number, and a few use a whole resource string. Every code starts
 * "fa_ltdebteq_", and each threshold code ends with "u" or "o" plus the same number its label
 * shows.
 */
using ValbeZa.Internal.Eod;

namespace ValbeZa.EODScreener.FV.Parameters
{
    class FpLtDebtEquity : FilterParameter
    {
        /// <summary>
        /// Below thresholds run downward from 1 to 0.1 and above thresholds run upward from 0.1 to
        /// 1, ten of each. For example, "fa_ltdebteq_u0.7" is labelled Str_Below, two spaces, then
        /// 0.7. The labels at 1 and 0.5 use resources shared with other parameters, such as
        /// FP_PB_Under_1, which FpPriceCash also uses, so changing those texts changes both lists.
        /// Codes keep the decimal point, as in "u0.3".
        /// </summary>
        private static readonly FilterParameterValue[] AllValues = new FilterParameterValue[]
        {
            FilterParameterValue.AnyValue,
            new FilterParameterValue(Properties.Resources.FP_LTDebtEquity_High___0_5_, "fa_ltdebteq_high"),
            new FilterParameterValue(Properties.Resources.FP_LTDebtEquity_Low___0_1_, "fa_ltdebteq_low"),
            new FilterParameterValue(Properties.Resources.FP_PB_Under_1, "fa_ltdebteq_u1"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  0.9", "fa_ltdebteq_u0.9"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  0.8", "fa_ltdebteq_u0.8"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  0.7", "fa_ltdebteq_u0.7"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  0.6", "fa_ltdebteq_u0.6"),
            new FilterParameterValue(Properties.Resources.FP_QuickRatio_Under_0_5, "fa_ltdebteq_u0.5"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  0.4", "fa_ltdebteq_u0.4"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  0.3", "fa_ltdebteq_u0.3"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  0.2", "fa_ltdebteq_u0.2"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  0.1", "fa_ltdebteq_u0.1"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  0.1", "fa_ltdebteq_o0.1"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  0.2", "fa_ltdebteq_o0.2"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  0.3", "fa_ltdebteq_o0.3"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  0.4", "fa_ltdebteq_o0.4"),
            new FilterParameterValue(Properties.Resources.FP_QuickRatio_Over_0_5, "fa_ltdebteq_o0.5"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  0.6", "fa_ltdebteq_o0.6"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  0.7", "fa_ltdebteq_o0.7"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  0.8", "fa_ltdebteq_o0.8"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  0.9", "fa_ltdebteq_o0.9"),
            new FilterParameterValue(Properties.Resources.FP_PB_Over_1, "fa_ltdebteq_o1")
        };

        public override FilterParameterValue[] Values
        {
            get
            {
                // Hands out the shared static array directly, with no copy.
                return AllValues;
            }
        }

        public override FilterParameterValue DefaultValue
        {
            get
            {
                // AnyValue, the same member as the first table entry.
                return FilterParameterValue.AnyValue;
            }
        }

        public override string DisplayName
        {
            get
            {
                // The heading text is looked up from resources on each read.
                return Properties.Resources.FP_LT_Debt_Equity;
            }
        }
    }
}
