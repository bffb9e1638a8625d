/*
 * Lists the choices for a return-on-assets filter: AnyValue, four sign-based bands, then
 * thresholds below negative values and above positive values in steps of 5 up to 50. All codes
 * begin "fa_roa_". Every label is a whole resource string, many of them named for other
 * parameters, so edits to those resources show up here too. The table, default and heading reach
 * callers through FilterParameter overrides.
 */
using ValbeZa.Internal.Eod;

namespace ValbeZa.EODScreener.FV.Parameters
{
    /// <summary>
    /// Carries no fields of its own beyond the static table.
    /// </summary>
    class FpReturnOnAssets : FilterParameter
    {
        /// <summary>
        /// The positive and negative labels are shared with FpEpsGrowthNext5Years, and the very
        /// positive and very negative bands have resources of their own. The "u" codes carry a
        /// minus sign and run from -50 up to -5, so "fa_roa_u-20" sits just after "u-25". The "o"
        /// codes are positive and run from 5 to 50. There is no threshold at zero, no "u" with a
        /// positive value and no "o" with a negative one. Threshold labels come from
        /// FP_InstitutionalTransactions_* resources, so editing those texts also renames these
        /// choices.
        /// </summary>
        private static readonly FilterParameterValue[] AllValues = new FilterParameterValue[]
        {
            FilterParameterValue.AnyValue,
            new FilterParameterValue(Properties.Resources.FP_EPSGrowthPast5Years_Positive, "fa_roa_pos"),
            new FilterParameterValue(Properties.Resources.FP_EPSGrowth_Negative, "fa_roa_neg"),
            new FilterParameterValue(Properties.Resources.FP_ReturnOnAssets_Very_Positive___15__, "fa_roa_verypos"),
            new FilterParameterValue(Properties.Resources.FP_ReturnOnAssets_Very_Negative____15__, "fa_roa_veryneg"),
            new FilterParameterValue(Properties.Resources.FP_InstitutionalTransactions_Under__50_, "fa_roa_u-50"),
            new FilterParameterValue(Properties.Resources.FP_InstitutionalTransactions_Under__45_, "fa_roa_u-45"),
            new FilterParameterValue(Properties.Resources.FP_InstitutionalTransactions_Under__40_, "fa_roa_u-40"),
            new FilterParameterValue(Properties.Resources.FP_InstitutionalTransactions_Under__35_, "fa_roa_u-35"),
            new FilterParameterValue(Properties.Resources.FP_InstitutionalTransactions_Under__30_, "fa_roa_u-30"),
            new FilterParameterValue(Properties.Resources.FP_InstitutionalTransactions_Under__25_, "fa_roa_u-25"),
            new FilterParameterValue(Properties.Resources.FP_InstitutionalTransactions_Under__20_, "fa_roa_u-20"),
            new FilterParameterValue(Properties.Resources.FP_InstitutionalTransactions_Under__15_, "fa_roa_u-15"),
            new FilterParameterValue(Properties.Resources.FP_InstitutionalTransactions_Under__10_, "fa_roa_u-10"),
            new FilterParameterValue(Properties.Resources.FP_InstitutionalTransactions_Under__5_, "fa_roa_u-5"),
            new FilterParameterValue(Properties.Resources.FP_InstitutionalTransactions_Over__5_, "fa_roa_o5"),
            new FilterParameterValue(Properties.Resources.FP_InstitutionalTransactions_Over__10_, "fa_roa_o10"),
            new FilterParameterValue(Properties.Resources.FP_InstitutionalTransactions_Over__15_, "fa_roa_o15"),
            new FilterParameterValue(Properties.Resources.FP_InstitutionalTransactions_Over__20_, "fa_roa_o20"),
            new FilterParameterValue(Properties.Resources.FP_InstitutionalTransactions_Over__25_, "fa_roa_o25"),
            new FilterParameterValue(Properties.Resources.FP_InstitutionalTransactions_Over__30_, "fa_roa_o30"),
            new FilterParameterValue(Properties.Resources.FP_InstitutionalTransactions_Over__35_, "fa_roa_o35"),
            new FilterParameterValue(Properties.Resources.FP_InstitutionalTransactions_Over__40_, "fa_roa_o40"),
            new FilterParameterValue(Properties.Resources.FP_InstitutionalTransactions_Over__45_, "fa_roa_o45"),
            new FilterParameterValue(Properties.Resources.FP_InstitutionalTransactions_Over__50_, "fa_roa_o50")
        };

        public override FilterParameterValue[] Values
        {
            get
            {
                // Returns the static array directly, so every caller sees the same entries.
                return AllValues;
            }
        }

        public override FilterParameterValue DefaultValue
        {
            get
            {
                // AnyValue, which is also the first entry in AllValues.
                return FilterParameterValue.AnyValue;
            }
        }

        public override string DisplayName
        {
            get
            {
                // The heading reads the FP_ReturnOnAssets_5_Year_Average resource on every access.
                return Properties.Resources.FP_ReturnOnAssets_5_Year_Average;
            }
        }
    }
}
