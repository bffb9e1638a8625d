/*
 * Defines a FilterParameter with twenty-one fixed choices whose code strings begin "sh_instown_".
 * It holds AnyValue, two entries without a number ("low", "high"), a descending run "u90" to
 * "u10", and an ascending run "o10" to "o90", both in steps of 10. Most labels come straight from
 * Resources; the last six are built at run time. Values shares the one array with every instance,
 * and slot 0 is the default.
 */
using System.Runtime.CompilerServices;
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpInstitutionalOwnership : FilterParameter
    {
        private static readonly FilterParameterValue[] ParameterValues;

        public override FilterParameterValue[] Values => ParameterValues;

        public override FilterParameterValue DefaultValue => this.Values[0];

        public override string DisplayName => Resources.FP_InstitutionalOwnership;

        public FpInstitutionalOwnership()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static FpInstitutionalOwnership()
        {
            // 21 = 1 + 2 + 9 + 9, with each run covering the nine tens from 10 to 90.
            FilterParameterValue[] values = new FilterParameterValue[21];
            values[0] = FilterParameterValue.AnyValue;
            values[1] = new FilterParameterValue(Resources.FP_FloatShort_Low___5__, "sh_instown_low");
            values[2] = new FilterParameterValue(Resources.FP_InstitutionalOwnership_High___90__, "sh_instown_high");
            // The "u" run is listed from 90 down to 10, so index order runs opposite to the
            // threshold: index 3 holds 90 and index 11 holds 10.
            values[3] = new FilterParameterValue(Resources.FP_NetProfitMargin_Under_90_, "sh_instown_u90");
            values[4] = new FilterParameterValue(Resources.FP_NetProfitMargin_Under_80_, "sh_instown_u80");
            values[5] = new FilterParameterValue(Resources.FP_NetProfitMargin_Under_70_, "sh_instown_u70");
            values[6] = new FilterParameterValue(Resources.FP_NetProfitMargin_Under_60_, "sh_instown_u60");
            values[7] = new FilterParameterValue(Resources.FP_NetProfitMargin_Under_50_, "sh_instown_u50");
            values[8] = new FilterParameterValue(Resources.FP_NetProfitMargin_Under_40_, "sh_instown_u40");
            values[9] = new FilterParameterValue(Resources.FP_EPSGrowth_Under_30, "sh_instown_u30");
            values[10] = new FilterParameterValue(Resources.FP_EPSGrowth_Under_20, "sh_instown_u20");
            values[11] = new FilterParameterValue(Resources.FP_EPSGrowth_Under_10, "sh_instown_u10");
            values[12] = new FilterParameterValue(Resources.FP_EPSGrowth_Over_10, "sh_instown_o10");
            values[13] = new FilterParameterValue(Resources.FP_EPSGrowth_Over_20, "sh_instown_o20");
            values[14] = new FilterParameterValue(Resources.FP_EPSGrowth_Over_30, "sh_instown_o30");
            // From here on, each label is Str_Above followed by two spaces and the percent. For
            // example, "sh_instown_o40" shows that text plus "40%".
            values[15] = new FilterParameterValue("" + Resources.Str_Above + "  40%", "sh_instown_o40");
            values[16] = new FilterParameterValue("" + Resources.Str_Above + "  50%", "sh_instown_o50");
            values[17] = new FilterParameterValue("" + Resources.Str_Above + "  60%", "sh_instown_o60");
            values[18] = new FilterParameterValue("" + Resources.Str_Above + "  70%", "sh_instown_o70");
            values[19] = new FilterParameterValue("" + Resources.Str_Above + "  80%", "sh_instown_o80");
            values[20] = new FilterParameterValue("" + Resources.Str_Above + "  90%", "sh_instown_o90");
            ParameterValues = values;
        }
    }
}
