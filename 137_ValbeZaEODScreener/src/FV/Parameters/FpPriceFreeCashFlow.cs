/*
 * Holds the fixed choices whose codes carry the fa_pfcf_ prefix, as a FilterParameter subclass. A
 * static array created once pairs each label with its code. Values, DefaultValue and DisplayName
 * hand out that array, AnyValue and a resource string. No state exists per instance, so every
 * instance reports the same list.
 */
namespace ValbeZa.EODScreener.FV.Parameters
{
    class FpPriceFreeCashFlow : FilterParameter
    {
        /// <summary>
        /// AnyValue comes first, then the low and high bands, whose labels reuse the FP_PE_
        /// resources. After them come u entries for fifteen numbers, 5 to 50 in steps of 5 and then
        /// 60 to 100 in steps of 10, followed by o entries over the same fifteen numbers.
        /// </summary>
        private static readonly FilterParameterValue[] ValuesPrice =
        {
            FilterParameterValue.AnyValue,
            new FilterParameterValue(Properties.Resources.FP_PE_Low___15_, "fa_pfcf_low"),
            new FilterParameterValue(Properties.Resources.FP_PE_High___50_, "fa_pfcf_high"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  5", "fa_pfcf_u5" ),
            new FilterParameterValue(Properties.Resources.Str_Below + "  10", "fa_pfcf_u10" ),
            new FilterParameterValue(Properties.Resources.Str_Below + "  15", "fa_pfcf_u15" ),
            new FilterParameterValue(Properties.Resources.Str_Below + "  20", "fa_pfcf_u20" ),
            new FilterParameterValue(Properties.Resources.Str_Below + "  25", "fa_pfcf_u25" ),
            new FilterParameterValue(Properties.Resources.Str_Below + "  30", "fa_pfcf_u30" ),
            new FilterParameterValue(Properties.Resources.Str_Below + "  35", "fa_pfcf_u35" ),
            new FilterParameterValue(Properties.Resources.Str_Below + "  40", "fa_pfcf_u40" ),
            new FilterParameterValue(Properties.Resources.Str_Below + "  45", "fa_pfcf_u45" ),
            new FilterParameterValue(Properties.Resources.Str_Below + "  50", "fa_pfcf_u50" ),
            new FilterParameterValue(Properties.Resources.Str_Below + "  60", "fa_pfcf_u60" ),
            new FilterParameterValue(Properties.Resources.Str_Below + "  70", "fa_pfcf_u70" ),
            new FilterParameterValue(Properties.Resources.Str_Below + "  80", "fa_pfcf_u80" ),
            new FilterParameterValue(Properties.Resources.Str_Below + "  90", "fa_pfcf_u90" ),
            new FilterParameterValue(Properties.Resources.Str_Below + "  100", "fa_pfcf_u100" ),
            new FilterParameterValue(Properties.Resources.Str_Above + "  5", "fa_pfcf_o5" ),
            new FilterParameterValue(Properties.Resources.Str_Above + "  10", "fa_pfcf_o10" ),
            new FilterParameterValue(Properties.Resources.Str_Above + "  15", "fa_pfcf_o15" ),
            new FilterParameterValue(Properties.Resources.Str_Above + "  20", "fa_pfcf_o20" ),
            new FilterParameterValue(Properties.Resources.Str_Above + "  25", "fa_pfcf_o25" ),
            new FilterParameterValue(Properties.Resources.Str_Above + "  30", "fa_pfcf_o30" ),
            new FilterParameterValue(Properties.Resources.Str_Above + "  35", "fa_pfcf_o35" ),
            new FilterParameterValue(Properties.Resources.Str_Above + "  40", "fa_pfcf_o40" ),
            new FilterParameterValue(Properties.Resources.Str_Above + "  45", "fa_pfcf_o45" ),
            new FilterParameterValue(Properties.Resources.Str_Above + "  50", "fa_pfcf_o50" ),
            new FilterParameterValue(Properties.Resources.Str_Above + "  60", "fa_pfcf_o60" ),
            new FilterParameterValue(Properties.Resources.Str_Above + "  70", "fa_pfcf_o70" ),
            new FilterParameterValue(Properties.Resources.Str_Above + "  80", "fa_pfcf_o80" ),
            new FilterParameterValue(Properties.Resources.Str_Above + "  90", "fa_pfcf_o90" ),
            new FilterParameterValue(Properties.Resources.Str_Above + "  100", "fa_pfcf_o100" ),
        };

        /// <summary>
        /// Exposes the shared static array directly, not a copy, so it must not be modified by
        /// callers.
        /// </summary>
        public override FilterParameterValue[] Values => ValuesPrice;
        /// <summary>
        /// Identical to the first array entry, so the default is always selectable from Values.
        /// </summary>
        public override FilterParameterValue DefaultValue => FilterParameterValue.AnyValue;
        /// <summary>
        /// Looked up from the resources on each access.
        /// </summary>
        public override string DisplayName => Properties.Resources.FpPriceFreeCashFlow_DisplayName_;
    }
}
