/*
 * Offers a FilterParameter with twenty-nine fixed choices whose code strings begin "ta_gap_":
 * AnyValue, then an "up" group and a "down" group of fourteen entries each. Each group opens with
 * a bare entry ("ta_gap_u", "ta_gap_d") labelled by the resource text alone. That entry is
 * followed by thresholds 0 to 10 in steps of 1, then 15 and 20. Threshold labels are built at run
 * time by appending a percent figure to the shared resource text, while DisplayName is a fixed
 * literal. The array is built once and shared by every instance.
 */
using System.Runtime.CompilerServices;
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpGap : FilterParameter
    {
        private static readonly FilterParameterValue[] ParameterValues;

        public override FilterParameterValue[] Values => ParameterValues;

        public override FilterParameterValue DefaultValue => this.Values[0];

        /// <summary>
        /// The display name is written here, as the resources hold no gap filter name.
        /// </summary>
        public override string DisplayName => "Gap";

        public FpGap()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static FpGap()
        {
            // 29 = 1 + 2 × 14: each group has one bare entry, eleven values from 0 to 10, and two
            // more at 15 and 20.
            FilterParameterValue[] values = new FilterParameterValue[29];
            values[0] = FilterParameterValue.AnyValue;
            values[1] = new FilterParameterValue(Resources.FP_Change_Up, "ta_gap_u");
            // The label is the resource text followed by a space and the figure, here " 0%", while
            // the code string carries only the digit, "ta_gap_u0". The visible text and the key
            // are therefore kept in step by hand, line by line.
            values[2] = new FilterParameterValue("" + Resources.FP_Change_Up + " 0%", "ta_gap_u0");
            values[3] = new FilterParameterValue("" + Resources.FP_Change_Up + " 1%", "ta_gap_u1");
            values[4] = new FilterParameterValue("" + Resources.FP_Change_Up + " 2%", "ta_gap_u2");
            values[5] = new FilterParameterValue("" + Resources.FP_Change_Up + " 3%", "ta_gap_u3");
            values[6] = new FilterParameterValue("" + Resources.FP_Change_Up + " 4%", "ta_gap_u4");
            values[7] = new FilterParameterValue("" + Resources.FP_Change_Up + " 5%", "ta_gap_u5");
            values[8] = new FilterParameterValue("" + Resources.FP_Change_Up + " 6%", "ta_gap_u6");
            values[9] = new FilterParameterValue("" + Resources.FP_Change_Up + " 7%", "ta_gap_u7");
            values[10] = new FilterParameterValue("" + Resources.FP_Change_Up + " 8%", "ta_gap_u8");
            values[11] = new FilterParameterValue("" + Resources.FP_Change_Up + " 9%", "ta_gap_u9");
            values[12] = new FilterParameterValue("" + Resources.FP_Change_Up + " 10%", "ta_gap_u10");
            values[13] = new FilterParameterValue("" + Resources.FP_Change_Up + " 15%", "ta_gap_u15");
            values[14] = new FilterParameterValue("" + Resources.FP_Change_Up + " 20%", "ta_gap_u20");
            // The down group starts at index 15. Its entries mirror indexes 1 to 14 one for one,
            // with "d" in place of "u" in the key and FP_Change_Down in place of FP_Change_Up in
            // the label.
            values[15] = new FilterParameterValue(Resources.FP_Change_Down, "ta_gap_d");
            values[16] = new FilterParameterValue("" + Resources.FP_Change_Down + " 0%", "ta_gap_d0");
            values[17] = new FilterParameterValue("" + Resources.FP_Change_Down + " 1%", "ta_gap_d1");
            values[18] = new FilterParameterValue("" + Resources.FP_Change_Down + " 2%", "ta_gap_d2");
            values[19] = new FilterParameterValue("" + Resources.FP_Change_Down + " 3%", "ta_gap_d3");
            values[20] = new FilterParameterValue("" + Resources.FP_Change_Down + " 4%", "ta_gap_d4");
            values[21] = new FilterParameterValue("" + Resources.FP_Change_Down + " 5%", "ta_gap_d5");
            values[22] = new FilterParameterValue("" + Resources.FP_Change_Down + " 6%", "ta_gap_d6");
            values[23] = new FilterParameterValue("" + Resources.FP_Change_Down + " 7%", "ta_gap_d7");
            values[24] = new FilterParameterValue("" + Resources.FP_Change_Down + " 8%", "ta_gap_d8");
            values[25] = new FilterParameterValue("" + Resources.FP_Change_Down + " 9%", "ta_gap_d9");
            values[26] = new FilterParameterValue("" + Resources.FP_Change_Down + " 10%", "ta_gap_d10");
            values[27] = new FilterParameterValue("" + Resources.FP_Change_Down + " 15%", "ta_gap_d15");
            values[28] = new FilterParameterValue("" + Resources.FP_Change_Down + " 20%", "ta_gap_d20");
            ParameterValues = values;
        }
    }
}
