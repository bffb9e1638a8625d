/*
 * Defines the screener filter parameter for the 20-day high/low criterion. It holds a fixed list
 * of choices, and each choice pairs a label from the generated Resources class with a code string.
 * The list is built once in a static field. Values returns that list, DefaultValue takes its first
 * element through Values, and DisplayName reads its own label from Resources each time it is
 * called.
 */
namespace ValbeZa.EODScreener.FV.Parameters
{
    #region using

    using System.Windows.Forms;

    using Plugins;
    using ValbeZa.EODScreener.Properties;

    #endregion

    /// <summary>
    /// Supplies data only through three overridden FilterParameter properties and keeps no
    /// per-instance state, so every instance exposes exactly the same choices.
    /// </summary>
    internal class Fp20DayHighLow : FilterParameter
    {
        /// <summary>
        /// Built once, when the type is first used, and shared by all instances; the labels are
        /// read from Resources at that point. The 23 entries are AnyValue, the nh and nl signals,
        /// seven b…h thresholds, three b0to…h ranges, seven a…h thresholds and three a0to…h ranges.
        /// AnyValue has to stay at index 0 because DefaultValue takes element 0.
        /// </summary>
        private static readonly FilterParameterValue[] values = new[] { FilterParameterValue.AnyValue
                                ,new FilterParameterValue(Resources.FP_Signal_New_High, "ta_highlow20d_nh")
                                ,new FilterParameterValue(Resources.FP_Signal_New_Low, "ta_highlow20d_nl")
                                ,new FilterParameterValue(Resources.FP_20DayHighLow__5__or_more_below_High_, "ta_highlow20d_b5h")
                                ,new FilterParameterValue(Resources.FP_20DayHighLow__10__or_more_below_High_, "ta_highlow20d_b10h")
                                ,new FilterParameterValue(Resources.FP_20DayHighLow__15__or_more_below_High_, "ta_highlow20d_b15h")
                                ,new FilterParameterValue(Resources.FP_20DayHighLow__20__or_more_below_High_, "ta_highlow20d_b20h")
                                ,new FilterParameterValue(Resources.FP_20DayHighLow__30__or_more_below_High_, "ta_highlow20d_b30h")
                                ,new FilterParameterValue(Resources.FP_20DayHighLow__40__or_more_below_High_, "ta_highlow20d_b40h")
                                ,new FilterParameterValue(Resources.FP_20DayHighLow__50__or_more_below_High_, "ta_highlow20d_b50h")
                                ,new FilterParameterValue(Resources.FP_20DayHighLow__0_3__below_High, "ta_highlow20d_b0to3h")
                                ,new FilterParameterValue(Resources.FP_20DayHighLow__0_5__below_High, "ta_highlow20d_b0to5h")
                                ,new FilterParameterValue(Resources.FP_20DayHighLow__0_10__below_High, "ta_highlow20d_b0to10h")
                                ,new FilterParameterValue(Resources.FP_20DayHighLow__5__or_more_above_Low_, "ta_highlow20d_a5h")
                                ,new FilterParameterValue(Resources.FP_20DayHighLow__10__or_more_above_Low, "ta_highlow20d_a10h")
                                ,new FilterParameterValue(Resources.FP_20DayHighLow__15__or_more_above_Low, "ta_highlow20d_a15h")
                                ,new FilterParameterValue(Resources.FP_20DayHighLow__20__or_more_above_Low, "ta_highlow20d_a20h")
                                ,new FilterParameterValue(Resources.FP_20DayHighLow__30__or_more_above_Low, "ta_highlow20d_a30h")
                                ,new FilterParameterValue(Resources.FP_20DayHighLow__40__or_more_above_Low_, "ta_highlow20d_a40h")
                                ,new FilterParameterValue(Resources.FP_20DayHighLow__50__or_more_above_Low, "ta_highlow20d_a50h")
                                ,new FilterParameterValue(Resources.FP_20DayHighLow__0_3__above_Low, "ta_highlow20d_a0to3h")
                                ,new FilterParameterValue(Resources.FP_20DayHighLow__0_5__above_Low, "ta_highlow20d_a0to5h")
                                ,new FilterParameterValue(Resources.FP_20DayHighLow__0_10__above_Low, "ta_highlow20d_a0to10h") };

        #region Override Methods

        /// <summary>
        /// Returns the shared static array itself, not a copy, so writing to an element through it
        /// would change the choices for every instance.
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
            // Resolves to AnyValue only because AnyValue is the first initializer element; it
            // reads through the virtual Values property, not the field.
            get { return Values[0]; }
        }

        public override string DisplayName
        {
            // Unlike the choice labels, which are fixed when the array is built, this text is
            // fetched from Resources on every access.
            get { return Resources.FP_20DayHighLow; }
        }

        #endregion
    }
}
