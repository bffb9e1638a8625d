/*
 * Defines the net profit margin filter as a fixed table of localized labels paired with code
 * strings, with a title and a default exposed through the FilterParameter overrides. Its
 * thresholds only go downward: it offers under bounds from 90 down to 0 and no over bounds.
 */
#region Using Statements

using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.EODScreener.Properties;

#endregion

namespace ValbeZa.EODScreener.FV.Parameters
{
    #region FpNetProfitMargin

    class FpNetProfitMargin : FilterParameter
    {
        #region private

        /// <summary>
        /// After the four sign and band choices, the entries run from the highest bound to the
        /// lowest. They go from u90 to u50 in steps of 10, then in steps of 5 down to u5, and end
        /// with u0. Bounds 30 through 5, as well as the positive and negative entries, borrow label
        /// resources from the EPS growth filters. The 90 to 35 bounds and the 0 bound have
        /// resources of their own. A text change to a borrowed resource shows up in every filter
        /// that uses it.
        /// </summary>
        private static readonly FilterParameterValue[] _values =
        {
            FilterParameterValue.AnyValue, 
            new FilterParameterValue(  Resources.FP_EPSGrowthPast5Years_Positive,                    "fa_netmargin_pos"),
            new FilterParameterValue(  Resources.FP_EPSGrowth_Negative,                              "fa_netmargin_neg"),
            new FilterParameterValue(  Resources.FP_NetProfitMargin_Very_Negative____20__,           "fa_netmargin_veryneg"),
            new FilterParameterValue(  Resources.FP_NetProfitMargin_High___20__,                     "fa_netmargin_high"),
            new FilterParameterValue(  Resources.FP_NetProfitMargin_Under_90_,                       "fa_netmargin_u90"),
            new FilterParameterValue(  Resources.FP_NetProfitMargin_Under_80_,                       "fa_netmargin_u80"),
            new FilterParameterValue(  Resources.FP_NetProfitMargin_Under_70_,                       "fa_netmargin_u70"),
            new FilterParameterValue(  Resources.FP_NetProfitMargin_Under_60_,                       "fa_netmargin_u60"),
            new FilterParameterValue(  Resources.FP_NetProfitMargin_Under_50_,                       "fa_netmargin_u50"),
            new FilterParameterValue(  Resources.FP_NetProfitMargin_Under_45_,                       "fa_netmargin_u45"),
            new FilterParameterValue(  Resources.FP_NetProfitMargin_Under_40_,                       "fa_netmargin_u40"),
            new FilterParameterValue(  Resources.FP_NetProfitMargin_Under_35_,                       "fa_netmargin_u35"),
            new FilterParameterValue(  Resources.FP_EPSGrowth_Under_30,                              "fa_netmargin_u30"),
            new FilterParameterValue(  Resources.FP_EPSGrowth_Under_25,                              "fa_netmargin_u25"),
            new FilterParameterValue(  Resources.FP_EPSGrowth_Under_20,                              "fa_netmargin_u20"),
            new FilterParameterValue(  Resources.FP_EPSGrowth_Under_15,                              "fa_netmargin_u15"),
            new FilterParameterValue(  Resources.FP_EPSGrowth_Under_10,                              "fa_netmargin_u10"),
            new FilterParameterValue(  Resources.FP_EPSGrowth_Under_5,                               "fa_netmargin_u5"),
            new FilterParameterValue(  Resources.FP_NetProfitMargin_Under_0_,                        "fa_netmargin_u0"),
        };

        #endregion private

        #region public

        public override FilterParameterValue[] Values     {get { return _values; } }
        /// <summary>
        /// The default is _values[0], the any-value entry, so an untouched net-margin filter starts
        /// on that choice.
        /// </summary>
        public override FilterParameterValue DefaultValue {get { return _values[0]; } }
        public override string DisplayName                {get { return ValbeZa.EODScreener.Properties.Resources.FP_NetProfitMargin_Title; } }

        #endregion public
    }

    #endregion FpNetProfitMargin
}
