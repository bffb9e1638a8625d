/*
 * Supplies a FilterParameter with forty-one fixed choices whose code strings begin
 * "fa_opermargin_", with AnyValue first and therefore the default. After four entries without a
 * number comes a "u" run of thresholds falling from 90 through 0 down to -100, then an "o" run
 * rising from 0 to 90. Some labels are taken whole from Resources; others are assembled from
 * Str_Below or Str_Above plus a figure. The static constructor fills the array once, and Values
 * hands the same array to every instance.
 */
using System.Runtime.CompilerServices;
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpOperatingMargin : FilterParameter
    {
        private static readonly FilterParameterValue[] ParameterValues;

        public override FilterParameterValue[] Values => ParameterValues;

        public override FilterParameterValue DefaultValue => this.Values[0];

        public override string DisplayName => Resources.FP_OperatingMargin;

        public FpOperatingMargin()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static FpOperatingMargin()
        {
            // 41 = 1 + 4 + 21 + 15: indexes 1 to 4 hold the entries without a number, 5 to 25 form
            // the "u" run, and 26 to 40 form the "o" run.
            FilterParameterValue[] values = new FilterParameterValue[41];
            values[0] = FilterParameterValue.AnyValue;
            // Indexes 1 to 4 carry no threshold number in their keys: pos, neg, veryneg and high.
            values[1] = new FilterParameterValue(Resources.FP_GrossMargin_Postive___0__, "fa_opermargin_pos");
            values[2] = new FilterParameterValue(Resources.FP_EPSGrowth_Negative, "fa_opermargin_neg");
            values[3] = new FilterParameterValue(Resources.FP_OperatingMargin_Very_Negative___20__, "fa_opermargin_veryneg");
            values[4] = new FilterParameterValue(Resources.FP_EPSGrowth_High_25, "fa_opermargin_high");
            // The "u" steps are uneven: 10 apart from 90 to 50, then 5 apart down to 5, then 0 at
            // index 19.
            values[5] = new FilterParameterValue(Resources.FP_NetProfitMargin_Under_90_, "fa_opermargin_u90");
            values[6] = new FilterParameterValue(Resources.FP_NetProfitMargin_Under_80_, "fa_opermargin_u80");
            values[7] = new FilterParameterValue(Resources.FP_NetProfitMargin_Under_70_, "fa_opermargin_u70");
            values[8] = new FilterParameterValue(Resources.FP_NetProfitMargin_Under_60_, "fa_opermargin_u60");
            values[9] = new FilterParameterValue(Resources.FP_NetProfitMargin_Under_50_, "fa_opermargin_u50");
            values[10] = new FilterParameterValue(Resources.FP_NetProfitMargin_Under_45_, "fa_opermargin_u45");
            values[11] = new FilterParameterValue(Resources.FP_NetProfitMargin_Under_40_, "fa_opermargin_u40");
            values[12] = new FilterParameterValue(Resources.FP_NetProfitMargin_Under_35_, "fa_opermargin_u35");
            values[13] = new FilterParameterValue(Resources.FP_EPSGrowth_Under_30, "fa_opermargin_u30");
            values[14] = new FilterParameterValue(Resources.FP_EPSGrowth_Under_25, "fa_opermargin_u25");
            values[15] = new FilterParameterValue(Resources.FP_EPSGrowth_Under_20, "fa_opermargin_u20");
            values[16] = new FilterParameterValue(Resources.FP_EPSGrowth_Under_15, "fa_opermargin_u15");
            values[17] = new FilterParameterValue(Resources.FP_EPSGrowth_Under_10, "fa_opermargin_u10");
            values[18] = new FilterParameterValue(Resources.FP_EPSGrowth_Under_5, "fa_opermargin_u5");
            values[19] = new FilterParameterValue(Resources.FP_NetProfitMargin_Under_0_, "fa_opermargin_u0");
            // Below zero, the code strings keep the minus sign inside the key, as in
            // "fa_opermargin_u-10". The steps also widen: -10, -20, -30, -50, -70, -100.
            values[20] = new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__10_, "fa_opermargin_u-10");
            values[21] = new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__20_, "fa_opermargin_u-20");
            values[22] = new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__30_, "fa_opermargin_u-30");
            values[23] = new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__50_, "fa_opermargin_u-50");
            // These last two negative thresholds take their label from Str_Below plus two spaces
            // and the signed percent, rather than from a whole resource string.
            values[24] = new FilterParameterValue("" + Resources.Str_Below + "  -70%", "fa_opermargin_u-70");
            values[25] = new FilterParameterValue("" + Resources.Str_Below + "  -100%", "fa_opermargin_u-100");
            // The "o" run starts at 0 here and climbs by 5 to 45, then by 10 to 90. Index 26
            // mirrors index 19 on the other side of the same zero threshold.
            values[26] = new FilterParameterValue("" + Resources.Str_Above + "  0%", "fa_opermargin_o0");
            values[27] = new FilterParameterValue(Resources.FP_EPSGrowth_Over_5, "fa_opermargin_o5");
            values[28] = new FilterParameterValue(Resources.FP_EPSGrowth_Over_10, "fa_opermargin_o10");
            values[29] = new FilterParameterValue(Resources.FP_EPSGrowth_Over_15, "fa_opermargin_o15");
            values[30] = new FilterParameterValue(Resources.FP_EPSGrowth_Over_20, "fa_opermargin_o20");
            values[31] = new FilterParameterValue(Resources.FP_EPSGrowth_Over_25, "fa_opermargin_o25");
            values[32] = new FilterParameterValue(Resources.FP_EPSGrowth_Over_30, "fa_opermargin_o30");
            values[33] = new FilterParameterValue("" + Resources.Str_Above + "  35%", "fa_opermargin_o35");
            values[34] = new FilterParameterValue("" + Resources.Str_Above + "  40%", "fa_opermargin_o40");
            values[35] = new FilterParameterValue("" + Resources.Str_Above + "  45%", "fa_opermargin_o45");
            values[36] = new FilterParameterValue("" + Resources.Str_Above + "  50", "fa_opermargin_o50");
            values[37] = new FilterParameterValue("" + Resources.Str_Above + "  60", "fa_opermargin_o60");
            values[38] = new FilterParameterValue("" + Resources.Str_Above + "  70", "fa_opermargin_o70");
            values[39] = new FilterParameterValue("" + Resources.Str_Above + "  80", "fa_opermargin_o80");
            values[40] = new FilterParameterValue("" + Resources.Str_Above + "  90", "fa_opermargin_o90");
            ParameterValues = values;
        }
    }
}
