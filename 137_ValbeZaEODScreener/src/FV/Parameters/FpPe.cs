/*
 * Lists the choices for a P/E filter: AnyValue, three named bands (low, profitable, high), then
 * "u" and "o" thresholds from 5 to 50 in steps of 5, each paired with a code beginning "fa_pe_".
 * The table, the default and the heading are fixed in code and returned through FilterParameter
 * overrides.
 */
using ValbeZa.Internal.Eod;

namespace ValbeZa.EODScreener.FV.Parameters
{
    class FpPe : FilterParameter
    {
        /// <summary>
        /// The thresholds for 5 and 10 take whole labels from FP_PB_ resources that FpPriceCash
        /// also uses. Those from 15 to 50 join Str_Below or Str_Above, two spaces and the number:
        /// for example, "fa_pe_o35" is labelled Str_Above plus "  35". The high band reuses
        /// FP_PE_High___50_, the same resource as FpPriceCash's high entry, so editing any of these
        /// shared texts alters both filters.
        /// </summary>
        private static readonly FilterParameterValue[] AllValues = new FilterParameterValue[]
        {
            FilterParameterValue.AnyValue,
            new FilterParameterValue(Properties.Resources.FP_PE_Low___15_, "fa_pe_low"),
            new FilterParameterValue(Properties.Resources.FP_PE_Profitable___0_, "fa_pe_profitable"),
            new FilterParameterValue(Properties.Resources.FP_PE_High___50_, "fa_pe_high"),
            new FilterParameterValue(Properties.Resources.FP_PB_Under_5, "fa_pe_u5"),
            new FilterParameterValue(Properties.Resources.FP_PB_Under_10, "fa_pe_u10"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  15", "fa_pe_u15"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  20", "fa_pe_u20"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  25", "fa_pe_u25"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  30", "fa_pe_u30"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  35", "fa_pe_u35"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  40", "fa_pe_u40"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  45", "fa_pe_u45"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  50", "fa_pe_u50"),
            new FilterParameterValue(Properties.Resources.FP_PB_Over_5, "fa_pe_o5"),
            new FilterParameterValue(Properties.Resources.FP_PB_Over_10, "fa_pe_o10"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  15", "fa_pe_o15"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  20", "fa_pe_o20"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  25", "fa_pe_o25"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  30", "fa_pe_o30"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  35", "fa_pe_o35"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  40", "fa_pe_o40"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  45", "fa_pe_o45"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  50", "fa_pe_o50")
        };

        public override FilterParameterValue[] Values
        {
            get
            {
                // The same static array is returned on every read, so a write into it would change
                // the choices for all instances.
                return AllValues;
            }
        }

        public override FilterParameterValue DefaultValue
        {
            get
            {
                // AnyValue, which also heads AllValues.
                return FilterParameterValue.AnyValue;
            }
        }

        public override string DisplayName
        {
            get
            {
                // Heading taken from the str_PE resource.
                return Properties.Resources.str_PE;
            }
        }
    }
}
