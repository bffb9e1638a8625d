/*
 * Supplies the choices for the filter headed by Resources.FP_ReturnOnInvestment, each pairing a
 * label with a code starting with "fa_roi_". Labels come from resource entries, most of them the
 * InstitutionalTransactions keys shared with other parameter classes. One static array is built
 * when the class is first initialized. Values returns that array, DefaultValue its first entry,
 * and DisplayName the heading.
 */
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
    /// <summary>
    /// Holds no instance fields. Every instance exposes the same choices.
    /// </summary>
    class FpReturnOnInvestment : FilterParameter
    {
        /// <summary>
        /// Order after AnyValue: positive, negative, very positive and very negative bands. Then
        /// Under thresholds rise from -50 to -5, and Over thresholds rise from 5 to 50, all in
        /// steps of 5. The code suffix keeps the label's sign, so
        /// FP_InstitutionalTransactions_Under__25_ pairs with "fa_roi_u-25" and
        /// FP_InstitutionalTransactions_Over__25_ with "fa_roi_o25". Unlike FpInsiderTransactions,
        /// no concatenated labels extend the range past ±50.
        /// </summary>
        private static readonly FilterParameterValue[] values = new FilterParameterValue[] { FilterParameterValue.AnyValue,
            new FilterParameterValue(Resources.FP_EPSGrowthPast5Years_Positive,                    "fa_roi_pos"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Negative,                     "fa_roi_neg"),
            new FilterParameterValue(Resources.FP_ReturnOnInvestment_Very_Positive___25__,                   "fa_roi_verypos"),
            new FilterParameterValue(Resources.FP_ReturnOnInvestment_Very_Negative____10__,                     "fa_roi_veryneg"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__50_,                      "fa_roi_u-50"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__45_,                      "fa_roi_u-45"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__40_,                      "fa_roi_u-40"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__35_,                      "fa_roi_u-35"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__30_,                      "fa_roi_u-30"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__25_,                      "fa_roi_u-25"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__20_,                      "fa_roi_u-20"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__15_,                      "fa_roi_u-15"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__10_,                      "fa_roi_u-10"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Under__5_,                      "fa_roi_u-5"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__5_,                       "fa_roi_o5"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__10_,                       "fa_roi_o10"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__15_,                       "fa_roi_o15"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__20_,                       "fa_roi_o20"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__25_,                       "fa_roi_o25"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__30_,                       "fa_roi_o30"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__35_,                       "fa_roi_o35"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__40_,                       "fa_roi_o40"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__45_,                       "fa_roi_o45"),
            new FilterParameterValue(Resources.FP_InstitutionalTransactions_Over__50_,                       "fa_roi_o50")
        };

        /// <summary>
        /// Returns the static array itself, so all callers see the same object and ordering.
        /// </summary>
        public override FilterParameterValue[] Values
        {
            get
            {
                return values;
            }
        }

        /// <summary>
        /// AnyValue is also values[0], so the default always matches a listed choice.
        /// </summary>
        public override FilterParameterValue DefaultValue
        {
            get
            {
                return FilterParameterValue.AnyValue;
            }
        }

        /// <summary>
        /// Fetched from Resources on each call, while the option labels were fixed when the array
        /// was built.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return Resources.FP_ReturnOnInvestment;
            }
        }
    }
}
