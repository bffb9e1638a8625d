/*
 * Supplies the choices for the filter headed by Resources.FP_PEG, pairing labels with codes
 * starting with "fa_peg_". Values returns the static array, DefaultValue its AnyValue first entry,
 * and DisplayName the heading.
 */
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
    class FpPeg : FilterParameter
    {
        /// <summary>
        /// After AnyValue come the "low" and "high" bands, then Under 1 to 3 and Over 1 to 3. All
        /// labels except the high band use the FP_PB_ resource keys, so their text is shared with
        /// any other parameter using those keys. Code suffixes repeat the label's threshold, as
        /// FP_PB_Under_2 with "fa_peg_u2".
        /// </summary>
        private static readonly FilterParameterValue[] values = new FilterParameterValue[] { FilterParameterValue.AnyValue,
            new FilterParameterValue(Resources.FP_PB_Low___1_,                     "fa_peg_low"),
            new FilterParameterValue(Resources.FP_PEG_High___2_,                    "fa_peg_high"),
            new FilterParameterValue(Resources.FP_PB_Under_1,                      "fa_peg_u1"),
            new FilterParameterValue(Resources.FP_PB_Under_2,                      "fa_peg_u2"),
            new FilterParameterValue(Resources.FP_PB_Under_3,                      "fa_peg_u3"),
            new FilterParameterValue(Resources.FP_PB_Over_1,                       "fa_peg_o1"),
            new FilterParameterValue(Resources.FP_PB_Over_2,                       "fa_peg_o2"),
            new FilterParameterValue(Resources.FP_PB_Over_3,                       "fa_peg_o3")
        };

        public override FilterParameterValue[] Values
        {
            get
            {
                return values;
            }
        }

        /// <summary>
        /// Returns the entry placed first in values, keeping the default within the listed choices.
        /// </summary>
        public override FilterParameterValue DefaultValue
        {
            get
            {
                return FilterParameterValue.AnyValue;
            }
        }

        public override string DisplayName
        {
            get
            {
                return Resources.FP_PEG;
            }
        }
    }
}
