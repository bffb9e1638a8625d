/*
 * Defines the change-from-open filter as a fixed list of choices, each pairing a display label
 * with a code string. The any-value entry comes first and is the default.
 */
using ValbeZa.API;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpChangeFromOpen : FilterParameter
    {
        /// <summary>
        /// Holds 27 entries: the any-value entry, then 13 up and 13 down entries. Each direction
        /// has a bare entry, then steps from 1% to 10%, then 15% and 20%.
        /// </summary>
        private static readonly FilterParameterValue[] TaChangeOpenFpValues =
        {
            FilterParameterValue.AnyValue,
            new FilterParameterValue(Properties.Resources.FP_Change_Up, "ta_changeopen_u"),
            new FilterParameterValue(Properties.Resources.FP_Change_Up + " 1%", "ta_changeopen_u1"),
            new FilterParameterValue(Properties.Resources.FP_Change_Up + " 2%", "ta_changeopen_u2"),
            new FilterParameterValue(Properties.Resources.FP_Change_Up + " 3%", "ta_changeopen_u3"),
            new FilterParameterValue(Properties.Resources.FP_Change_Up + " 4%", "ta_changeopen_u4"),
            new FilterParameterValue(Properties.Resources.FP_Change_Up + " 5%", "ta_changeopen_u5"),
            new FilterParameterValue(Properties.Resources.FP_Change_Up + " 6%", "ta_changeopen_u6"),
            new FilterParameterValue(Properties.Resources.FP_Change_Up + " 7%", "ta_changeopen_u7"),
            new FilterParameterValue(Properties.Resources.FP_Change_Up + " 8%", "ta_changeopen_u8"),
            new FilterParameterValue(Properties.Resources.FP_Change_Up + " 9%", "ta_changeopen_u9"),
            new FilterParameterValue(Properties.Resources.FP_Change_Up + " 10%", "ta_changeopen_u10"),
            new FilterParameterValue(Properties.Resources.FP_Change_Up + " 15%", "ta_changeopen_u15"),
            new FilterParameterValue(Properties.Resources.FP_Change_Up + " 20%", "ta_changeopen_u20"),
            new FilterParameterValue(Properties.Resources.FP_Change_Down, "ta_changeopen_d"),
            new FilterParameterValue(Properties.Resources.FP_Change_Down + " 1%", "ta_changeopen_d1"),
            new FilterParameterValue(Properties.Resources.FP_Change_Down + " 2%", "ta_changeopen_d2"),
            new FilterParameterValue(Properties.Resources.FP_Change_Down + " 3%", "ta_changeopen_d3"),
            new FilterParameterValue(Properties.Resources.FP_Change_Down + " 4%", "ta_changeopen_d4"),
            new FilterParameterValue(Properties.Resources.FP_Change_Down + " 5%", "ta_changeopen_d5"),
            new FilterParameterValue(Properties.Resources.FP_Change_Down + " 6%", "ta_changeopen_d6"),
            new FilterParameterValue(Properties.Resources.FP_Change_Down + " 7%", "ta_changeopen_d7"),
            new FilterParameterValue(Properties.Resources.FP_Change_Down + " 8%", "ta_changeopen_d8"),
            new FilterParameterValue(Properties.Resources.FP_Change_Down + " 9%", "ta_changeopen_d9"),
            new FilterParameterValue(Properties.Resources.FP_Change_Down + " 10%", "ta_changeopen_d10"),
            new FilterParameterValue(Properties.Resources.FP_Change_Down + " 15%", "ta_changeopen_d15"),
            new FilterParameterValue(Properties.Resources.FP_Change_Down + " 20%", "ta_changeopen_d20")
        };

        /// <summary>
        /// Returns the shared static array itself, so every instance exposes the same entries.
        /// </summary>
        public override FilterParameterValue[] Values { get { return TaChangeOpenFpValues; } }

        /// <summary>
        /// Reset sets the value to this, which is the first entry of the list.
        /// </summary>
        public override FilterParameterValue DefaultValue { get { return FilterParameterValue.AnyValue; } }

        public override string DisplayName { get { return Properties.Resources.FP_Change_From_Open; } }
    }
}
