/*
 * Defines the current volume filter as a fixed list of threshold choices, each pairing a display
 * label with a code string. The any-value entry comes first and is the default.
 */
using ValbeZa.API;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpCurrentVolume : FilterParameter
    {
        /// <summary>
        /// Holds 19 entries: any value, five below-thresholds from 50K to 1M, and thirteen
        /// above-thresholds from 0K to 20M.
        /// </summary>
        private static readonly FilterParameterValue[] ShCurvolFpValues =
        {
            FilterParameterValue.AnyValue,
            new FilterParameterValue(Properties.Resources.Str_Below + "  50K", "sh_curvol_u50"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  100K", "sh_curvol_u100"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  500K", "sh_curvol_u500"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  750K", "sh_curvol_u750"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  1M", "sh_curvol_u1000"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  0K", "sh_curvol_o0"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  50K", "sh_curvol_o50"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  100K", "sh_curvol_o100"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  200K", "sh_curvol_o200"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  300K", "sh_curvol_o300"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  400K", "sh_curvol_o400"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  500K", "sh_curvol_o500"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  750K", "sh_curvol_o750"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  1M", "sh_curvol_o1000"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  2M", "sh_curvol_o2000"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  5M", "sh_curvol_o5000"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  10M", "sh_curvol_o10000"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  20M", "sh_curvol_o20000"),
        };

        public override FilterParameterValue[] Values { get { return ShCurvolFpValues; } }

        public override FilterParameterValue DefaultValue { get { return FilterParameterValue.AnyValue; } }

        public override string DisplayName { get { return Properties.Resources.FP_Current_Volume; } }
    }
}
