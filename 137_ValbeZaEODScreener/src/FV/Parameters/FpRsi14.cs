/*
 * Supplies the RSI 14 filter choices as one static list of localized labels paired with ta_rsi_
 * keys. The list is built once and exposed through the FilterParameter overrides.
 */
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpRsi14 : FilterParameter
    {
        #region Properties

        public override FilterParameterValue[] Values
        {
            get
            {
                return FpRsi14.values;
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
                return Resources.FP_PB_RSI_14;
            }
        }

        #endregion

        /// <summary>
        /// Four groups follow AnyValue: overbought from 90 down to 60 keyed ob, oversold from 40
        /// down to 10 keyed os, not-overbought 60 and 50 keyed nob, and not-oversold 50 and 40
        /// keyed nos. For example, FP_RSI14_Over_sold__30_ pairs with "ta_rsi_os30". The comma
        /// after the last element is allowed in C# array initializers and adds no entry.
        /// </summary>
        static FpRsi14()
        {

            values = new FilterParameterValue[]{
											  FilterParameterValue.AnyValue,
											  new FilterParameterValue(Resources.FP_RSI14_Over_bought__90_,"ta_rsi_ob90"),
											  new FilterParameterValue(Resources.FP_RSI14_Over_bought__80_,"ta_rsi_ob80"),
											  new FilterParameterValue(Resources.FP_RSI14_Over_bought__70_,"ta_rsi_ob70"),
											  new FilterParameterValue(Resources.FP_RSI14_Over_bought__60_,"ta_rsi_ob60"),
											  new FilterParameterValue(Resources.FP_RSI14_Over_sold__40_,"ta_rsi_os40"),
											  new FilterParameterValue(Resources.FP_RSI14_Over_sold__30_,"ta_rsi_os30"),
											  new FilterParameterValue(Resources.FP_RSI14_Over_sold__20_,"ta_rsi_os20"),
											  new FilterParameterValue(Resources.FP_RSI14_Over_sold__10_,"ta_rsi_os10"),
											  new FilterParameterValue(Resources.FP_RSI14_Not_Overbought___60_,"ta_rsi_nob60"),
											  new FilterParameterValue(Resources.FP_RSI14_Not_Overbought___50_,"ta_rsi_nob50"),
											  new FilterParameterValue(Resources.FP_RSI14_Not_Oversold___50_,"ta_rsi_nos50"),
											  new FilterParameterValue(Resources.FP_RSI14_Not_Oversold___40_,"ta_rsi_nos40"),
										  };
        }

        /// <summary>
        /// Shared across instances; Values returns this array itself.
        /// </summary>
        private static readonly FilterParameterValue[] values;
    }
}
