/*
 * Defines the institutional-transactions filter as a fixed table of choices, each a localized
 * label paired with a code string, offered through the FilterParameter overrides with a title and
 * a default. The other filters beside it use codes that start with fa_, but these start with
 * sh_insttrans_. Its thresholds span both negative and positive values.
 */
#region Using Statements

using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.EODScreener.Properties;

#endregion

namespace ValbeZa.EODScreener.FV.Parameters
{
    #region FpInstitutionalTransactions

    class FpInstitutionalTransactions : FilterParameter
    {
        #region private

        /// <summary>
        /// The any-value entry is followed by four sign bands. Next come under thresholds from -50
        /// up to -5 in steps of 5, then over thresholds from 5 up to 50. A negative bound keeps its
        /// minus sign inside the code, so the under-minus-20 choice is sh_insttrans_u-20. The plain
        /// negative and positive entries reuse FP_EPSGrowth_Negative and
        /// FP_EPSGrowthPast5Years_Positive, so those resource texts are shared with the EPS growth
        /// filters.
        /// </summary>
        private static readonly FilterParameterValue[] _values =
        {
            FilterParameterValue.AnyValue, 
            new FilterParameterValue(  Resources.FP_InstitutionalTransactions_Very_Negative___20__,   "sh_insttrans_veryneg"),
            new FilterParameterValue(  Resources.FP_EPSGrowth_Negative,                                "sh_insttrans_neg"),
            new FilterParameterValue(  Resources.FP_EPSGrowthPast5Years_Positive,                      "sh_insttrans_pos"),
            new FilterParameterValue(  Resources.FP_InstitutionalTransactions_Very_Positiv___20__,     "sh_insttrans_verypos"),
            new FilterParameterValue(  Resources.FP_InstitutionalTransactions_Under__50_,              "sh_insttrans_u-50"),
            new FilterParameterValue(  Resources.FP_InstitutionalTransactions_Under__45_,              "sh_insttrans_u-45"),
            new FilterParameterValue(  Resources.FP_InstitutionalTransactions_Under__40_,              "sh_insttrans_u-40"),
            new FilterParameterValue(  Resources.FP_InstitutionalTransactions_Under__35_,              "sh_insttrans_u-35"),
            new FilterParameterValue(  Resources.FP_InstitutionalTransactions_Under__30_,              "sh_insttrans_u-30"),
            new FilterParameterValue(  Resources.FP_InstitutionalTransactions_Under__25_,              "sh_insttrans_u-25"),
            new FilterParameterValue(  Resources.FP_InstitutionalTransactions_Under__20_,              "sh_insttrans_u-20"),
            new FilterParameterValue(  Resources.FP_InstitutionalTransactions_Under__15_,              "sh_insttrans_u-15"),
            new FilterParameterValue(  Resources.FP_InstitutionalTransactions_Under__10_,              "sh_insttrans_u-10"),
            new FilterParameterValue(  Resources.FP_InstitutionalTransactions_Under__5_,               "sh_insttrans_u-5"),
            new FilterParameterValue(  Resources.FP_InstitutionalTransactions_Over__5_,                "sh_insttrans_o5"),
            new FilterParameterValue(  Resources.FP_InstitutionalTransactions_Over__10_,               "sh_insttrans_o10"),
            new FilterParameterValue(  Resources.FP_InstitutionalTransactions_Over__15_,               "sh_insttrans_o15"),
            new FilterParameterValue(  Resources.FP_InstitutionalTransactions_Over__20_,               "sh_insttrans_o20"),
            new FilterParameterValue(  Resources.FP_InstitutionalTransactions_Over__25_,               "sh_insttrans_o25"),
            new FilterParameterValue(  Resources.FP_InstitutionalTransactions_Over__30_,               "sh_insttrans_o30"),
            new FilterParameterValue(  Resources.FP_InstitutionalTransactions_Over__35_,               "sh_insttrans_o35"),
            new FilterParameterValue(  Resources.FP_InstitutionalTransactions_Over__40_,               "sh_insttrans_o40"),
            new FilterParameterValue(  Resources.FP_InstitutionalTransactions_Over__45_,               "sh_insttrans_o45"),
            new FilterParameterValue(  Resources.FP_InstitutionalTransactions_Over__50_,               "sh_insttrans_o50"),
        };

        #endregion private

        #region public

        /// <summary>
        /// Returns the same static array on every call rather than a copy, so every instance of
        /// this filter exposes one list.
        /// </summary>
        public override FilterParameterValue[] Values        { get { return _values;}  }
        /// <summary>
        /// _values[0] is the any-value entry, which makes it the default. Any reordering of the
        /// array must keep that entry first.
        /// </summary>
        public override FilterParameterValue DefaultValue    { get { return _values[0];}  }
        public override string DisplayName                   { get { return ValbeZa.EODScreener.Properties.Resources.FP_InstitutionalTransactions_Title;} }

        #endregion public
    }

    #endregion FpInstitutionalTransactions
}
