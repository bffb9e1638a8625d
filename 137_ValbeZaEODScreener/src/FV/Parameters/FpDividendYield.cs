/*
 * Defines the dividend-yield screening filter as a fixed list of choices, each pairing a localized
 * label from the resources with a short code string, plus a title and a default. Values,
 * DefaultValue and DisplayName are the overrides through which the FilterParameter base and its
 * callers read these choices.
 */
#region Using Statements

using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.EODScreener.Properties;

#endregion

namespace ValbeZa.EODScreener.FV.Parameters
{
    #region FpDividendYield

    class FpDividendYield : FilterParameter
    {
        #region private

        /// <summary>
        /// The array is static and read-only, so it is built once when the type is first used and
        /// shared by every instance. The positive entry and the over-5 and over-10 entries take
        /// their labels from resources named for EPS growth, so editing those resource texts also
        /// changes this filter.
        /// </summary>
        private static readonly FilterParameterValue[] _values =
        {
            FilterParameterValue.AnyValue, 
            new FilterParameterValue( Resources.FP_DividendYield_None,                "fa_div_none"),
            new FilterParameterValue( Resources.FP_EPSGrowthPast5Years_Positive,      "fa_div_pos"),
            new FilterParameterValue( Resources.FP_DividendYield_High_5,              "fa_div_high"),
            new FilterParameterValue( Resources.FP_DividendYield_Very_High_10,        "fa_div_veryhigh"),
            new FilterParameterValue( Resources.FP_DividendYield_Over_1_,             "fa_div_o1"),
            new FilterParameterValue( Resources.FP_DividendYield_Over_2_,             "fa_div_o2"),
            new FilterParameterValue( Resources.FP_DividendYield_Over_3_,             "fa_div_o3"),
            new FilterParameterValue( Resources.FP_DividendYield_Over_4_,             "fa_div_o4"),
            new FilterParameterValue( Resources.FP_EPSGrowth_Over_5,                  "fa_div_o5"),
            new FilterParameterValue( Resources.FP_DividendYield_Over_6_,             "fa_div_o6"),
            new FilterParameterValue( Resources.FP_DividendYield_Over_7_,             "fa_div_o7"),
            new FilterParameterValue( Resources.FP_DividendYield_Over_8_,             "fa_div_o8"),
            new FilterParameterValue( Resources.FP_DividendYield_Over_9_,             "fa_div_o9"),
            new FilterParameterValue( Resources.FP_EPSGrowth_Over_10,                 "fa_div_o10"),
        };

        #endregion private

        #region public

        public override FilterParameterValue[] Values        { get { return _values; } }
        public override FilterParameterValue DefaultValue    { get { return _values[0]; } }
        public override string DisplayName                   { get { return ValbeZa.EODScreener.Properties.Resources.FP_DividendYield_Title; } }

        #endregion public
    }

    #endregion FpDividendYield
}
