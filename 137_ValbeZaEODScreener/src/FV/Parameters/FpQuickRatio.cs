/*
 * Defines the quick-ratio filter as a fixed table of localized labels and code strings, read
 * through the FilterParameter overrides along with a title and a default. The default is the
 * any-value entry at index 0.
 */
#region Using Statements

using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.EODScreener.Properties;

#endregion

namespace ValbeZa.EODScreener.FV.Parameters
{
    #region FpQuickRatio

    class FpQuickRatio : FilterParameter
    {
        #region private

        /// <summary>
        /// Fractional thresholds are written in the codes with a period, as in fa_quickratio_u0.5
        /// and fa_quickratio_o1.5. The entries are not sorted by value: under 1 comes before under
        /// 0.5. Every whole-number threshold takes its label from a resource named for the PB
        /// filter, so those texts are shared with it.
        /// </summary>
        private static readonly FilterParameterValue[] _values =
        {
            FilterParameterValue.AnyValue, 
            new FilterParameterValue( Resources.FP_QuickRatio_High___3_,      "fa_quickratio_high"),
            new FilterParameterValue( Resources.FP_QuickRatio_Low___0_5_,     "fa_quickratio_low"),
            new FilterParameterValue( Resources.FP_PB_Under_1,                "fa_quickratio_u1"),
            new FilterParameterValue( Resources.FP_QuickRatio_Under_0_5,      "fa_quickratio_u0.5"),
            new FilterParameterValue( Resources.FP_QuickRatio_Over_0_5,       "fa_quickratio_o0.5"),
            new FilterParameterValue( Resources.FP_PB_Over_1,                 "fa_quickratio_o1"),
            new FilterParameterValue( Resources.FP_QuickRatio_Over_1_5,       "fa_quickratio_o1.5"),
            new FilterParameterValue( Resources.FP_PB_Over_2,                 "fa_quickratio_o2"),
            new FilterParameterValue( Resources.FP_PB_Over_3,                 "fa_quickratio_o3"),
            new FilterParameterValue( Resources.FP_PB_Over_4,                 "fa_quickratio_o4"),
            new FilterParameterValue( Resources.FP_PB_Over_5,                 "fa_quickratio_o5"),
            new FilterParameterValue( Resources.FP_PB_Over_10,                "fa_quickratio_o10"),
        };

        #endregion private

        #region public

        public override FilterParameterValue[] Values      { get { return _values;}  }
        public override FilterParameterValue DefaultValue  { get { return _values[0];} }
        public override string DisplayName                 { get { return ValbeZa.EODScreener.Properties.Resources.FP_QuickRatio_Title;} }

        #endregion public
    }

    #endregion FpQuickRatio
}
