/*
 * Supplies the beta filter parameter as 20 fixed choices, each pairing a Resources label with a
 * code string. The first choice is AnyValue, which is also the default. The array is created once
 * and shared, and the three overridden properties expose the array, its first element and a
 * display label read from Resources.
 */
namespace ValbeZa.EODScreener.FV.Parameters
{
    #region using


    using Plugins;
    using ValbeZa.EODScreener.Properties;

    #endregion

    internal class FpBeta : FilterParameter
    {
        /// <summary>
        /// The order is AnyValue, five u thresholds from 0 to 2, eight o thresholds from 0 to 4,
        /// and then six ranges written as XtoY. Decimal thresholds keep their dot inside the code
        /// string, as in ta_beta_u1.5 and ta_beta_0.5to1.5. The labels are read from Resources
        /// once, when this static array is built.
        /// </summary>
        private static readonly FilterParameterValue[] values = new[] { FilterParameterValue.AnyValue, 
                                new FilterParameterValue(Resources.FP_Beta_Under_0, "ta_beta_u0"), //Under 0
                                new FilterParameterValue(Resources.FP_QuickRatio_Under_0_5, "ta_beta_u0.5"), 
                                new FilterParameterValue(Resources.FP_PB_Under_1, "ta_beta_u1"), 
                                new FilterParameterValue(Resources.FP_Beta_Under_1_5, "ta_beta_u1.5"), 
                                new FilterParameterValue(Resources.FP_PB_Under_2, "ta_beta_u2"), 
                                new FilterParameterValue(Resources.FP_Beta_Over_0, "ta_beta_o0"), 
                                new FilterParameterValue(Resources.FP_QuickRatio_Over_0_5, "ta_beta_o0.5"), 
                                new FilterParameterValue(Resources.FP_PB_Over_1, "ta_beta_o1"), 
                                new FilterParameterValue(Resources.FP_QuickRatio_Over_1_5, "ta_beta_o1.5"), 
                                new FilterParameterValue(Resources.FP_PB_Over_2, "ta_beta_o2"), 
                                new FilterParameterValue(Resources.FP_Beta_Over_2_5, "ta_beta_o2.5"), 
                                new FilterParameterValue(Resources.FP_PB_Over_3, "ta_beta_o3"), 
                                new FilterParameterValue(Resources.FP_PB_Over_4, "ta_beta_o4"), 
                                new FilterParameterValue(Resources.FP_Beta__0_to_0_5, "ta_beta_0to0.5"), 
                                new FilterParameterValue(Resources.FP_Beta__0_to_1, "ta_beta_0to1"), 
                                new FilterParameterValue(Resources.FP_Beta__0_5_to_1, "ta_beta_0.5to1"), 
                                new FilterParameterValue(Resources.FP_Beta__0_5_to_1_5, "ta_beta_0.5to1.5"), 
                                new FilterParameterValue(Resources.FP_Beta__1_to_1_5, "ta_beta_1to1.5"), 
                                new FilterParameterValue(Resources.FP_Beta__1_to_2, "ta_beta_1to2") };

        #region Override Methods

        /// <summary>
        /// Hands out the same array instance on every call; no copy is made, so a change to an
        /// element would be seen by all callers.
        /// </summary>
        public override FilterParameterValue[] Values
        {
            get
            {
                return values;
             }
        }

        public override FilterParameterValue DefaultValue
        {
            // Element 0 through Values, which is AnyValue with the current initializer; any entry
            // placed ahead of it would become the default.
            get { return Values[0]; }
        }

        public override string DisplayName
        {
            // Read on each access, so it reflects whatever Resources returns at that moment,
            // whereas the choice labels were captured once.
            get { return Resources.FP_Beta; }
        }

        #endregion
    }
}
