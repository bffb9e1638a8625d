/*
 * Supplies the fixed list of choices for a 50-day high/low filter as a FilterParameter subclass. A
 * single static array holds every choice, each pairing a label taken from the resources with a
 * code string. The three overridden properties hand out that array, AnyValue as the default and a
 * resource display name. Nothing is computed or stored per instance, so every instance exposes
 * identical data.
 */
namespace ValbeZa.EODScreener.FV.Parameters
{
    class Fp50DayHighLow : FilterParameter
    {
        /// <summary>
        /// Built once when the class is first used and shared by all instances. AnyValue leads,
        /// followed by the new-high and new-low codes ending in nh and nl. Next come codes whose
        /// suffix starts with b, such as b5h or b0to3h, and then codes whose suffix starts with a,
        /// such as a5h or a0to10h. Every code carries the ta_highlow50d_ prefix.
        /// </summary>
        private static readonly FilterParameterValue[] Values50DayHighLow =
        {
            FilterParameterValue.AnyValue,
            new FilterParameterValue(Properties.Resources.FP_Signal_New_High, "ta_highlow50d_nh"),
            new FilterParameterValue(Properties.Resources.FP_Signal_New_Low, "ta_highlow50d_nl"),
            new FilterParameterValue(Properties.Resources.FP_20DayHighLow__5__or_more_below_High_, "ta_highlow50d_b5h"),
            new FilterParameterValue(Properties.Resources.FP_20DayHighLow__10__or_more_below_High_, "ta_highlow50d_b10h"),
            new FilterParameterValue(Properties.Resources.FP_20DayHighLow__15__or_more_below_High_, "ta_highlow50d_b15h"),
            new FilterParameterValue(Properties.Resources.FP_20DayHighLow__20__or_more_below_High_, "ta_highlow50d_b20h"),
            new FilterParameterValue(Properties.Resources.FP_20DayHighLow__30__or_more_below_High_, "ta_highlow50d_b30h"),
            new FilterParameterValue(Properties.Resources.FP_20DayHighLow__40__or_more_below_High_, "ta_highlow50d_b40h"),
            new FilterParameterValue(Properties.Resources.FP_20DayHighLow__50__or_more_below_High_, "ta_highlow50d_b50h"),
            new FilterParameterValue(Properties.Resources.FP_20DayHighLow__0_3__below_High, "ta_highlow50d_b0to3h"),
            new FilterParameterValue(Properties.Resources.FP_20DayHighLow__0_5__below_High, "ta_highlow50d_b0to5h"),
            new FilterParameterValue(Properties.Resources.FP_20DayHighLow__0_10__below_High, "ta_highlow50d_b0to10h"),

            new FilterParameterValue(Properties.Resources.FP_20DayHighLow__5__or_more_above_Low_, "ta_highlow50d_a5h"),
            new FilterParameterValue(Properties.Resources.FP_20DayHighLow__10__or_more_above_Low, "ta_highlow50d_a10h"),
            new FilterParameterValue(Properties.Resources.FP_20DayHighLow__15__or_more_above_Low, "ta_highlow50d_a15h"),
            new FilterParameterValue(Properties.Resources.FP_20DayHighLow__20__or_more_above_Low, "ta_highlow50d_a20h"),
            new FilterParameterValue(Properties.Resources.FP_20DayHighLow__30__or_more_above_Low, "ta_highlow50d_a30h"),
            new FilterParameterValue(Properties.Resources.FP_20DayHighLow__40__or_more_above_Low_, "ta_highlow50d_a40h"),
            new FilterParameterValue(Properties.Resources.FP_20DayHighLow__50__or_more_above_Low, "ta_highlow50d_a50h"),
            new FilterParameterValue(Properties.Resources.FP_20DayHighLow__0_3__above_Low, "ta_highlow50d_a0to3h"),
            new FilterParameterValue(Properties.Resources.FP_20DayHighLow__0_5__above_Low, "ta_highlow50d_a0to5h"),
            new FilterParameterValue(Properties.Resources.FP_20DayHighLow__0_10__above_Low, "ta_highlow50d_a0to10h"),
        };

        /// <summary>
        /// Returns the shared static array itself rather than a copy, so a caller that wrote into
        /// it would change the choices seen by every instance.
        /// </summary>
        public override FilterParameterValue[] Values => Values50DayHighLow;
        /// <summary>
        /// This is the same object as the first entry of Values, so the default is always one of
        /// the listed choices.
        /// </summary>
        public override FilterParameterValue DefaultValue => FilterParameterValue.AnyValue;
        /// <summary>
        /// Read from the resources on each access, so the text follows whatever resource culture is
        /// in effect.
        /// </summary>
        public override string DisplayName => Properties.Resources.Fp50DayHighLow_DisplayName_;
    }
}
