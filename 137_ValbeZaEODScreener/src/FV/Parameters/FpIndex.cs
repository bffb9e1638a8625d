/*
 * Offers an index filter with two hard-coded choices, S&P 500 and DJIA, besides AnyValue, which is
 * also the default.
 */
using ValbeZa.Internal.Eod;

namespace ValbeZa.EODScreener.FV.Parameters
{
    class FpIndex : FilterParameter
    {
        /// <summary>
        /// These labels are literal strings rather than resource lookups, so they are shown the
        /// same in every language.
        /// </summary>
        private static readonly FilterParameterValue[] AllValues = new FilterParameterValue[]
        {
            FilterParameterValue.AnyValue,
            new FilterParameterValue("S&P 500", "idx_sp500"),
            new FilterParameterValue("DJIA", "idx_dji")
        };

        public override FilterParameterValue[] Values
        {
            get
            {
                return AllValues;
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
                return Properties.Resources.str_index;
            }
        }
    }
}
