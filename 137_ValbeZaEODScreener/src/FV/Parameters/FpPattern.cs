/*
 * Lists the screener's chart-pattern choices as fixed pairs of a localized label and a ta_pattern_
 * key. The static constructor builds the list once, and the FilterParameter overrides expose it.
 * Callers read the shared array from Values, start from DefaultValue and show DisplayName as the
 * caption.
 */
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpPattern : FilterParameter
    {
        #region Properties

        /// <summary>
        /// Returns the static array directly, so each entry has the same index for every instance
        /// and on every call.
        /// </summary>
        public override FilterParameterValue[] Values
        {
            get
            {
                return FpPattern.values;
            }
        }

        public override FilterParameterValue DefaultValue
        {
            get
            {
                return FilterParameterValue.AnyValue;
            }
        }

        /// <summary>
        /// The caption uses the FP_Signal resource string. The entry labels mix FP_Signal_ and
        /// FP_Pattern_ resources.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return Resources.FP_Signal;
            }
        }

        #endregion

        /// <summary>
        /// Entries from horizontal S/R through channel come in pairs: a base key, then the same key
        /// with a trailing "2" whose label is the Strong resource, e.g. "ta_pattern_wedgeup" then
        /// "ta_pattern_wedgeup2". The last six entries, from double top to inverse head and
        /// shoulders, have no strong variant. The triangle labels pair with the wedgeresistance and
        /// wedgesupport keys, so keys cannot be derived from label names.
        /// </summary>
        static FpPattern()
        {
            values = new FilterParameterValue[]{
											   FilterParameterValue.AnyValue,
											   new FilterParameterValue(Resources.FP_Signal_Horizontal_S_R,"ta_pattern_horizontal"),
											   new FilterParameterValue(Resources.FP_Pattern_Horizontal_S_R__Strong_,"ta_pattern_horizontal2"),
											   new FilterParameterValue(Resources.FP_Signal_TL_Resistance,"ta_pattern_tlresistance"),
											   new FilterParameterValue(Resources.FP_Pattern_TL_Resistance__Strong_,"ta_pattern_tlresistance2"),
											   new FilterParameterValue(Resources.FP_Signal_TL_Support,"ta_pattern_tlsupport"),
											   new FilterParameterValue(Resources.FP_Pattern_TL_Support__Strong_,"ta_pattern_tlsupport2"),
											   new FilterParameterValue(Resources.FP_Signal_Wedge_Up,"ta_pattern_wedgeup"),
											   new FilterParameterValue(Resources.FP_Pattern_Wedge_Up__Strong_,"ta_pattern_wedgeup2"),
											   new FilterParameterValue(Resources.FP_Signal_Wedge_Down,"ta_pattern_wedgedown"),
											   new FilterParameterValue(Resources.FP_Pattern_Wedge_Down__Strong_,"ta_pattern_wedgedown2"),
											   new FilterParameterValue(Resources.FP_Signal_Triangle_Ascending,"ta_pattern_wedgeresistance"),
											   new FilterParameterValue(Resources.FP_Pattern_Triangle_Ascending__Strong_,"ta_pattern_wedgeresistance2"),
											   new FilterParameterValue(Resources.FP_Signal_Triangle_Descending,"ta_pattern_wedgesupport"),
											   new FilterParameterValue(Resources.FP_Pattern_Triangle_Descending__Strong_,"ta_pattern_wedgesupport2"),
											   new FilterParameterValue(Resources.FP_Signal_Wedge,"ta_pattern_wedge"),
											   new FilterParameterValue(Resources.FP_Pattern_Wedge__Strong_,"ta_pattern_wedge2"),
											   new FilterParameterValue(Resources.FP_Signal_Channel_Up,"ta_pattern_channelup"),
											   new FilterParameterValue(Resources.FP_Pattern_Channel_Up__Strong_,"ta_pattern_channelup2"),
											   new FilterParameterValue(Resources.FP_Signal_Channel_Down,"ta_pattern_channeldown"),
											   new FilterParameterValue(Resources.FP_Pattern_Channel_Down__Strong_,"ta_pattern_channeldown2"),
											   new FilterParameterValue(Resources.FP_Signal_Channel,"ta_pattern_channel"),
											   new FilterParameterValue(Resources.FP_Pattern_Channel__Strong_,"ta_pattern_channel2"),
											   new FilterParameterValue(Resources.FP_Signal_Double_Top,"ta_pattern_doubletop"),
											   new FilterParameterValue(Resources.FP_Signal_Double_Bottom,"ta_pattern_doublebottom"),
											   new FilterParameterValue(Resources.FP_Signal_Multiple_Top,"ta_pattern_multipletop"),
											   new FilterParameterValue(Resources.FP_Signal_Multiple_Bottom,"ta_pattern_multiplebottom"),
											   new FilterParameterValue(Resources.FP_Signal_Head___Shoulders,"ta_pattern_headandshoulders"),
											   new FilterParameterValue(Resources.FP_Signal_Head___Shoulders_Inverse,"ta_pattern_headandshouldersinv")
										   };
        }

        /// <summary>
        /// Filled once in the static constructor and never reassigned afterward.
        /// </summary>
        private static readonly FilterParameterValue[] values;
    }
}
