/*
 * Lists the fixed choices whose codes carry the fa_fpe_ prefix, as a FilterParameter subclass. A
 * static array built once holds AnyValue and the threshold entries, each pairing a label with a
 * code. The overrides expose that array, AnyValue as the default and a display name read from the
 * resources.
 */
namespace ValbeZa.EODScreener.FV.Parameters
{
    class FpForwardPe : FilterParameter
    {
        /// <summary>
        /// AnyValue comes first, then three named bands with codes ending in low, profitable and
        /// high. After them come u entries for 5, 10 and then 15 through 50 in steps of 5, and
        /// finally o entries over the same ten numbers.
        /// </summary>
        private static readonly FilterParameterValue[] ValuesPe =
        {
            FilterParameterValue.AnyValue,
            new FilterParameterValue(Properties.Resources.FP_PE_Low___15_, "fa_fpe_low"),
            new FilterParameterValue(Properties.Resources.FP_PE_Profitable___0_, "fa_fpe_profitable"),
            new FilterParameterValue(Properties.Resources.FP_PE_High___50_, "fa_fpe_high"),
            new FilterParameterValue(Properties.Resources.FP_PB_Under_5, "fa_fpe_u5"),
            new FilterParameterValue(Properties.Resources.FP_PB_Under_10, "fa_fpe_u10"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  15", "fa_fpe_u15" ),
            new FilterParameterValue(Properties.Resources.Str_Below + "  20", "fa_fpe_u20" ),
            new FilterParameterValue(Properties.Resources.Str_Below + "  25", "fa_fpe_u25" ),
            new FilterParameterValue(Properties.Resources.Str_Below + "  30", "fa_fpe_u30" ),
            new FilterParameterValue(Properties.Resources.Str_Below + "  35", "fa_fpe_u35" ),
            new FilterParameterValue(Properties.Resources.Str_Below + "  40", "fa_fpe_u40" ),
            new FilterParameterValue(Properties.Resources.Str_Below + "  45", "fa_fpe_u45" ),
            new FilterParameterValue(Properties.Resources.Str_Below + "  50", "fa_fpe_u50" ),
            new FilterParameterValue(Properties.Resources.FP_PB_Over_5, "fa_fpe_o5"),
            new FilterParameterValue(Properties.Resources.FP_PB_Over_10,"fa_fpe_o10"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  15", "fa_fpe_o15" ),
            new FilterParameterValue(Properties.Resources.Str_Above + "  20", "fa_fpe_o20" ),
            new FilterParameterValue(Properties.Resources.Str_Above + "  25", "fa_fpe_o25" ),
            new FilterParameterValue(Properties.Resources.Str_Above + "  30", "fa_fpe_o30" ),
            new FilterParameterValue(Properties.Resources.Str_Above + "  35", "fa_fpe_o35" ),
            new FilterParameterValue(Properties.Resources.Str_Above + "  40", "fa_fpe_o40" ),
            new FilterParameterValue(Properties.Resources.Str_Above + "  45", "fa_fpe_o45" ),
            new FilterParameterValue(Properties.Resources.Str_Above + "  50", "fa_fpe_o50" ),
        };

        /// <summary>
        /// Returns the one shared array for every instance, so writing into it would alter the list
        /// everywhere.
        /// </summary>
        public override FilterParameterValue[] Values => ValuesPe;
        /// <summary>
        /// Same object as the array's first entry.
        /// </summary>
        public override FilterParameterValue DefaultValue => FilterParameterValue.AnyValue;
        public override string DisplayName => Properties.Resources.FpForwardPe_DisplayName_;
    }
}
