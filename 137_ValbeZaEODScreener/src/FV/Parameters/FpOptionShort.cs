/*
 * Supplies the short choice list, headed by Resources.FP_OptionsShort, with codes starting with
 * "sh_opt_". Values returns the static array, DefaultValue its AnyValue first entry, and
 * DisplayName the heading.
 */
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
    class FpOptionShort : FilterParameter
    {
        /// <summary>
        /// Four entries: AnyValue, then codes "sh_opt_option", "sh_opt_short" and
        /// "sh_opt_optionshort". Their labels are read from Resources when the field is
        /// initialized.
        /// </summary>
        private static readonly FilterParameterValue[] values = new FilterParameterValue[] { FilterParameterValue.AnyValue,
            new FilterParameterValue(Resources.FP_OptionsShort_Optionable,                     "sh_opt_option"),
            new FilterParameterValue(Resources.FP_OptionsShort_Shortable,                         "sh_opt_short"),
            new FilterParameterValue(Resources.FP_OptionsShort_Optionable_and_shortable,                            "sh_opt_optionshort")
        };

        public override FilterParameterValue[] Values
        {
            get
            {
                return values;
            }
        }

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
                return Resources.FP_OptionsShort;
            }
        }
    }

}
