/*
 * Lists the choices for a payout ratio filter as label-and-code pairs in one static array, with
 * FilterParameterValue.AnyValue first and as the default. Values hands that array out unchanged,
 * and DisplayName reads its title from the Resources class.
 */
using ValbeZa.EODScreener.Properties;
using ValbeZa.Internal.Eod;

namespace ValbeZa.EODScreener.FV.Parameters
{
    /// <summary>
    /// Supplies only a list of choices, a default and a display name, and holds no per-instance
    /// state because the list is static.
    /// </summary>
    internal class FpPayoutRatio : FilterParameter
    {
        /// <summary>
        /// Holds 26 entries, all with codes prefixed fa_payoutratio_. The order is AnyValue, none,
        /// pos, low, high, then over thresholds o0 and o10 to o100 in steps of 10, then under
        /// thresholds u10 to u100. The labels for o0, o40 to o100 and u100 are built by appending
        /// two spaces and a literal percentage to Str_Above or Str_Below. For o40 that gives
        /// Str_Above followed by "  40%", so only the leading word comes from resources. The other
        /// labels reuse resource strings named for other parameters, such as EPSGrowth or
        /// NetProfitMargin.
        /// </summary>
        private static readonly FilterParameterValue[] Values000 = new[]
        {
            FilterParameterValue.AnyValue,
            new FilterParameterValue(Resources.FP_DividendYield_None, "fa_payoutratio_none"),
            new FilterParameterValue(Resources.FP_EPSGrowthPast5Years_Positive, "fa_payoutratio_pos"),
            new FilterParameterValue(Resources.FP_PayoutRatio_Low___20__, "fa_payoutratio_low"),
            new FilterParameterValue(Resources.FP_PayoutRatio_High___50__, "fa_payoutratio_high"),
            new FilterParameterValue(Resources.Str_Above + "  0%", "fa_payoutratio_o0"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_10, "fa_payoutratio_o10"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_20, "fa_payoutratio_o20"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_30, "fa_payoutratio_o30"),
            new FilterParameterValue(Resources.Str_Above + "  40%", "fa_payoutratio_o40"),
            new FilterParameterValue(Resources.Str_Above + "  50%", "fa_payoutratio_o50"),
            new FilterParameterValue(Resources.Str_Above + "  60%", "fa_payoutratio_o60"),
            new FilterParameterValue(Resources.Str_Above + "  70%", "fa_payoutratio_o70"),
            new FilterParameterValue(Resources.Str_Above + "  80%", "fa_payoutratio_o80"),
            new FilterParameterValue(Resources.Str_Above + "  90%", "fa_payoutratio_o90"),
            new FilterParameterValue(Resources.Str_Above + "  100%", "fa_payoutratio_o100"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_10, "fa_payoutratio_u10"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_20, "fa_payoutratio_u20"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_30, "fa_payoutratio_u30"),
            new FilterParameterValue(Resources.FP_NetProfitMargin_Under_40_, "fa_payoutratio_u40"),
            new FilterParameterValue(Resources.FP_NetProfitMargin_Under_50_, "fa_payoutratio_u50"),
            new FilterParameterValue(Resources.FP_NetProfitMargin_Under_60_, "fa_payoutratio_u60"),
            new FilterParameterValue(Resources.FP_NetProfitMargin_Under_70_, "fa_payoutratio_u70"),
            new FilterParameterValue(Resources.FP_NetProfitMargin_Under_80_, "fa_payoutratio_u80"),
            new FilterParameterValue(Resources.FP_NetProfitMargin_Under_90_, "fa_payoutratio_u90"),
            new FilterParameterValue(Resources.Str_Below + "  100%", "fa_payoutratio_u100")
        };

        public override FilterParameterValue[] Values
        {
            // Returns the shared static array, not a copy, and its order is the order callers
            // receive.
            get { return Values000; }
        }

        public override FilterParameterValue DefaultValue
        {
            // Reads FilterParameterValue.AnyValue, the same source as the array's first element,
            // so the default is the head of the list.
            get { return FilterParameterValue.AnyValue; }
        }

        public override string DisplayName
        {
            get { return Resources.FP_PayoutRatio; }
        }
    }
}
