/*
 * Defines a FilterParameter with seventeen fixed choices whose code strings all begin
 * "fa_epsyoy1_". AnyValue comes first, then four entries without a number (neg, pos, poslow,
 * high), then two runs of thresholds, "u5" to "u30" and "o5" to "o30", in steps of 5. The static
 * constructor builds the array once, and Values shares it among all instances.
 */
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpEpsGrowthNextYears : FilterParameter
    {
        private static readonly FilterParameterValue[] ParameterValues;

        public override FilterParameterValue[] Values => ParameterValues;

        /// <summary>
        /// This is always slot 0, AnyValue, because the static constructor puts it there.
        /// </summary>
        public override FilterParameterValue DefaultValue => this.Values[0];

        public override string DisplayName => Resources.FP_EPSGrowthNext5Years;

        public FpEpsGrowthNextYears()
        {
        }

        /// <summary>
        /// Runs once, before the type is first used, so the Resources properties are read a single
        /// time at that moment.
        /// </summary>
        static FpEpsGrowthNextYears()
        {
            // 17 = 1 AnyValue + 4 entries without a number + 6 "u" thresholds + 6 "o" thresholds.
            FilterParameterValue[] values = new FilterParameterValue[17];
            values[0] = FilterParameterValue.AnyValue;
            values[1] = new FilterParameterValue(Resources.FP_EPSGrowth_Negative, "fa_epsyoy1_neg");
            values[2] = new FilterParameterValue(Resources.FP_EPSGrowthPast5Years_Positive, "fa_epsyoy1_pos");
            values[3] = new FilterParameterValue(Resources.FP_EPSGrowth_Positive_Low_From_0_To_10, "fa_epsyoy1_poslow");
            values[4] = new FilterParameterValue(Resources.FP_EPSGrowth_High_25, "fa_epsyoy1_high");
            values[5] = new FilterParameterValue(Resources.FP_EPSGrowth_Under_5, "fa_epsyoy1_u5");
            values[6] = new FilterParameterValue(Resources.FP_EPSGrowth_Under_10, "fa_epsyoy1_u10");
            values[7] = new FilterParameterValue(Resources.FP_EPSGrowth_Under_15, "fa_epsyoy1_u15");
            values[8] = new FilterParameterValue(Resources.FP_EPSGrowth_Under_20, "fa_epsyoy1_u20");
            values[9] = new FilterParameterValue(Resources.FP_EPSGrowth_Under_25, "fa_epsyoy1_u25");
            values[10] = new FilterParameterValue(Resources.FP_EPSGrowth_Under_30, "fa_epsyoy1_u30");
            values[11] = new FilterParameterValue(Resources.FP_EPSGrowth_Over_5, "fa_epsyoy1_o5");
            values[12] = new FilterParameterValue(Resources.FP_EPSGrowth_Over_10, "fa_epsyoy1_o10");
            values[13] = new FilterParameterValue(Resources.FP_EPSGrowth_Over_15, "fa_epsyoy1_o15");
            values[14] = new FilterParameterValue(Resources.FP_EPSGrowth_Over_20, "fa_epsyoy1_o20");
            values[15] = new FilterParameterValue(Resources.FP_EPSGrowth_Over_25, "fa_epsyoy1_o25");
            values[16] = new FilterParameterValue(Resources.FP_EPSGrowth_Over_30, "fa_epsyoy1_o30");
            ParameterValues = values;
        }
    }
}
