/*
 * Describes the average-volume filter as a fixed set of choices. A static array pairs display text
 * with code strings, and the Values, DefaultValue and DisplayName overrides hand that array, the
 * no-filter entry and a literal caption to the FilterParameter base.
 */
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpAverageVolume : FilterParameter
    {
        /// <summary>
        /// Shared by all instances and returned unchanged from Values, with AnyValue first.
        /// Threshold labels join a Resources word to a literal amount, such as Str_Below plus "
        /// 50K". Only that word is localized; the amount text stays fixed. The range entries take
        /// their whole label from Resources.
        /// </summary>
        private static readonly FilterParameterValue[] PossibleValues = new[]
        {
            FilterParameterValue.AnyValue,
            new FilterParameterValue(Resources.Str_Below + "  50K" , "sh_avgvol_u50"),
            new FilterParameterValue(Resources.Str_Below + "  100K",	"sh_avgvol_u100"),
            new FilterParameterValue(Resources.Str_Below + "  500K", "sh_avgvol_u500"),
            new FilterParameterValue(Resources.Str_Below +"  750K", "sh_avgvol_u750"),
            new FilterParameterValue(Resources.Str_Below +"  1M", "sh_avgvol_u1000"),
            new FilterParameterValue(Resources.Str_Above +"  50K", "sh_avgvol_o50"),
            new FilterParameterValue(Resources.Str_Above +"  100K", "sh_avgvol_o100"),
            new FilterParameterValue(Resources.Str_Above +"  200K", "sh_avgvol_o200"),
            new FilterParameterValue(Resources.Str_Above +"  300K", "sh_avgvol_o300"),
            new FilterParameterValue(Resources.Str_Above +"  400K", "sh_avgvol_o400"),
            new FilterParameterValue(Resources.Str_Above +"  500K", "sh_avgvol_o500"),
            new FilterParameterValue(Resources.Str_Above +"  750K",	"sh_avgvol_o750"),
            new FilterParameterValue(Resources.Str_Above +"  1M", "sh_avgvol_o1000"),
            new FilterParameterValue(Resources.Str_Above +"  2M", "sh_avgvol_o2000"),
            new FilterParameterValue(Resources.FP_AverageVolume__100K_to_500K, "sh_avgvol_100to500"),
            new FilterParameterValue(Resources.FP_AverageVolume__100K_to_1M, "sh_avgvol_100to1000"),
            new FilterParameterValue(Resources.FP_AverageVolume__500K_to_1M, "sh_avgvol_500to1000"),
            new FilterParameterValue(Resources.FP_AverageVolume__500K_to_10M, "sh_avgvol_500to10000")
        };

        /// <summary>
        /// Hands back the static array, not a copy. An element written by a caller changes the list
        /// for every instance.
        /// </summary>
        public override FilterParameterValue[] Values
        {
            get { return PossibleValues; }
        }

        /// <summary>
        /// Matches the first entry of PossibleValues, so the default is the choice at index 0 of
        /// Values.
        /// </summary>
        public override FilterParameterValue DefaultValue
        {
            get { return FilterParameterValue.AnyValue; }
        }

        /// <summary>
        /// A literal caption, unlike the choice labels, so it does not follow the resource culture.
        /// </summary>
        public override string DisplayName
        {
            get { return "Average Volume"; }
        }
    }
}
