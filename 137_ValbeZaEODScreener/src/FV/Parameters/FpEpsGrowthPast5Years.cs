/*
 * Defines the five-year EPS growth filter as a fixed table of choices, each a localized label tied
 * to a code string, with a title and a default exposed through the FilterParameter overrides. The
 * choices run from the any-value entry, through sign and band options, to the under and over
 * thresholds.
 */
#region Using Statements

using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.EODScreener.Properties;

#endregion

namespace ValbeZa.EODScreener.FV.Parameters
{
    #region FpEpsGrowthPast5Years

    class FpEpsGrowthPast5Years : FilterParameter
    {
        #region private

        /// <summary>
        /// Each code is fa_eps5years_ followed by a suffix: neg and pos for sign, u for under and o
        /// for over. For example, fa_eps5years_o15 is the over-15 choice and is paired with
        /// FP_EPSGrowth_Over_15. The array is static and shared by every instance, and Values hands
        /// the entries out in this order.
        /// </summary>
        private static readonly FilterParameterValue[] _values =
        {
            FilterParameterValue.AnyValue, 
            new FilterParameterValue( Resources.FP_EPSGrowth_Negative,                    "fa_eps5years_neg"),
            new FilterParameterValue( Resources.FP_EPSGrowthPast5Years_Positive,          "fa_eps5years_pos"),
            new FilterParameterValue( Resources.FP_EPSGrowth_Positive_Low_From_0_To_10,   "fa_eps5years_poslow"),
            new FilterParameterValue( Resources.FP_EPSGrowth_High_25,                     "fa_eps5years_high"),
            new FilterParameterValue( Resources.FP_EPSGrowth_Under_5,                     "fa_eps5years_u5"),
            new FilterParameterValue( Resources.FP_EPSGrowth_Under_10,                    "fa_eps5years_u10"),
            new FilterParameterValue( Resources.FP_EPSGrowth_Under_15,                    "fa_eps5years_u15"),
            new FilterParameterValue( Resources.FP_EPSGrowth_Under_20,                    "fa_eps5years_u20"),
            new FilterParameterValue( Resources.FP_EPSGrowth_Under_25,                    "fa_eps5years_u25"),
            new FilterParameterValue( Resources.FP_EPSGrowth_Under_30,                    "fa_eps5years_u30"),
            new FilterParameterValue( Resources.FP_EPSGrowth_Over_5,                      "fa_eps5years_o5"),
            new FilterParameterValue( Resources.FP_EPSGrowth_Over_10,                     "fa_eps5years_o10"),
            new FilterParameterValue( Resources.FP_EPSGrowth_Over_15,                     "fa_eps5years_o15"),
            new FilterParameterValue( Resources.FP_EPSGrowth_Over_20,                     "fa_eps5years_o20"),
            new FilterParameterValue( Resources.FP_EPSGrowth_Over_25,                     "fa_eps5years_o25"),
            new FilterParameterValue( Resources.FP_EPSGrowth_Over_30,                     "fa_eps5years_o30"),
        };

        #endregion private

        #region public

        public override FilterParameterValue[] Values          { get { return _values;  }  }
        /// <summary>
        /// Index 0 is FilterParameterValue.AnyValue, so the default is the any-value entry. Moving
        /// another entry to the front of _values would change the default without any edit here.
        /// </summary>
        public override FilterParameterValue   DefaultValue    { get { return _values[0];}  }
        public override string                 DisplayName     { get { return ValbeZa.EODScreener.Properties.Resources.FP_EPSGrowth_Past5Years;} }

        #endregion public
    }

    #endregion FpEpsGrowthPast5Years
}
