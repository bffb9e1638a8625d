/*
 * Defines a FilterParameter with seventeen fixed choices whose code strings begin "fa_salesqoq_".
 * It holds AnyValue, the four entries neg, pos, poslow and high, then "u" thresholds 5 to 30 and
 * "o" thresholds 5 to 30, both in steps of 5. The static constructor builds the table a single
 * time, and Values lends it to every instance, with slot 0 as DefaultValue.
 */
using System.Runtime.CompilerServices;
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpSalesGrowthQtrOverQtr : FilterParameter
    {
        private static readonly FilterParameterValue[] ParameterValues;

        public override FilterParameterValue[] Values => ParameterValues;

        /// <summary>
        /// The static constructor always places AnyValue at index 0, so a new selection on this
        /// parameter starts on that entry.
        /// </summary>
        public override FilterParameterValue DefaultValue => this.Values[0];

        public override string DisplayName => Resources.FP_SalesGrowthQtrOverQtr;

        public FpSalesGrowthQtrOverQtr()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static FpSalesGrowthQtrOverQtr()
        {
            // 17 = 1 + 4 + 6 + 6. The size must match the last index written, 16, plus one;
            // otherwise the static constructor fails and the type cannot be initialized.
            FilterParameterValue[] values = new FilterParameterValue[17];
            values[0] = FilterParameterValue.AnyValue;
            values[1] = new FilterParameterValue(Resources.FP_EPSGrowth_Negative, "fa_salesqoq_neg");
            values[2] = new FilterParameterValue(Resources.FP_EPSGrowthPast5Years_Positive, "fa_salesqoq_pos");
            values[3] = new FilterParameterValue(Resources.FP_EPSGrowth_Positive_Low_From_0_To_10, "fa_salesqoq_poslow");
            values[4] = new FilterParameterValue(Resources.FP_EPSGrowth_High_25, "fa_salesqoq_high");
            values[5] = new FilterParameterValue(Resources.FP_EPSGrowth_Under_5, "fa_salesqoq_u5");
            values[6] = new FilterParameterValue(Resources.FP_EPSGrowth_Under_10, "fa_salesqoq_u10");
            values[7] = new FilterParameterValue(Resources.FP_EPSGrowth_Under_15, "fa_salesqoq_u15");
            values[8] = new FilterParameterValue(Resources.FP_EPSGrowth_Under_20, "fa_salesqoq_u20");
            values[9] = new FilterParameterValue(Resources.FP_EPSGrowth_Under_25, "fa_salesqoq_u25");
            values[10] = new FilterParameterValue(Resources.FP_EPSGrowth_Under_30, "fa_salesqoq_u30");
            values[11] = new FilterParameterValue(Resources.FP_EPSGrowth_Over_5, "fa_salesqoq_o5");
            values[12] = new FilterParameterValue(Resources.FP_EPSGrowth_Over_10, "fa_salesqoq_o10");
            values[13] = new FilterParameterValue(Resources.FP_EPSGrowth_Over_15, "fa_salesqoq_o15");
            values[14] = new FilterParameterValue(Resources.FP_EPSGrowth_Over_20, "fa_salesqoq_o20");
            values[15] = new FilterParameterValue(Resources.FP_EPSGrowth_Over_25, "fa_salesqoq_o25");
            values[16] = new FilterParameterValue(Resources.FP_EPSGrowth_Over_30, "fa_salesqoq_o30");
            ParameterValues = values;
        }
    }
}
