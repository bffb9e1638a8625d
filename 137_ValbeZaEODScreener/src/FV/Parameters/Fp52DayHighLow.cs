/*
 * Describes one screener filter as a fixed list of choices. A static array pairs each display
 * label, taken from Resources, with a code string. The overridden Values, DefaultValue and
 * DisplayName properties hand that list, the no-filter entry and a literal caption to the
 * FilterParameter base. Nothing is computed: the class holds only static data, and every instance
 * shares it.
 */
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
    /// <summary>
    /// Overrides the base properties with constant data only. To add a choice, append a
    /// FilterParameterValue to PossibleValues; none of the overrides needs to change.
    /// </summary>
    internal class Fp52DayHighLow : FilterParameter
    {
        /// <summary>
        /// Built once for the type and shared by every instance. Callers receive the entries from
        /// Values in this declaration order. FilterParameterValue.AnyValue sits at index 0, and the
        /// 36 coded choices follow. The readonly modifier fixes only the array reference, so an
        /// element replaced through Values changes the list for all instances.
        /// </summary>
        private static readonly FilterParameterValue[] PossibleValues = new []
        {
            FilterParameterValue.AnyValue,
            new FilterParameterValue(Resources.FP_Signal_New_High, "ta_highlow52w_nh"),
            new FilterParameterValue(Resources.FP_Signal_New_Low, "ta_highlow52w_nl"),
            new FilterParameterValue(Resources.FP_20DayHighLow__5__or_more_below_High_, "ta_highlow52w_b5h"),
            new FilterParameterValue(Resources.FP_20DayHighLow__10__or_more_below_High_, "ta_highlow52w_b10h"),
            new FilterParameterValue(Resources.FP_20DayHighLow__15__or_more_below_High_, "ta_highlow52w_b15h"),
            new FilterParameterValue(Resources.FP_20DayHighLow__20__or_more_below_High_, "ta_highlow52w_b20h"),
            new FilterParameterValue(Resources.FP_20DayHighLow__30__or_more_below_High_, "ta_highlow52w_b30h"),
            new FilterParameterValue(Resources.FP_20DayHighLow__40__or_more_below_High_, "ta_highlow52w_b40h"),
            new FilterParameterValue(Resources.FP_20DayHighLow__50__or_more_below_High_, "ta_highlow52w_b50h"),
            new FilterParameterValue(Resources.FP_52DayHighLow__60__or_more_below_High_, "ta_highlow52w_b60h"),
            new FilterParameterValue(Resources.FP_52DayHighLow__70__or_more_below_High_, "ta_highlow52w_b70h"),
            new FilterParameterValue(Resources.FP_52DayHighLow__80__or_more_below_High_, "ta_highlow52w_b80h"),
            new FilterParameterValue(Resources.FP_52DayHighLow__90__or_more_below_High_, "ta_highlow52w_b90h"),
            new FilterParameterValue(Resources.FP_20DayHighLow__0_3__below_High, "ta_highlow52w_b0to3h"),
            new FilterParameterValue(Resources.FP_20DayHighLow__0_5__below_High, "ta_highlow52w_b0to5h"),
            new FilterParameterValue(Resources.FP_20DayHighLow__0_10__below_High, "ta_highlow52w_b0to10h"),

            new FilterParameterValue(Resources.FP_20DayHighLow__5__or_more_above_Low_, "ta_highlow52w_a5h"),
            new FilterParameterValue(Resources.FP_20DayHighLow__10__or_more_above_Low, "ta_highlow52w_a10h"),
            new FilterParameterValue(Resources.FP_20DayHighLow__15__or_more_above_Low, "ta_highlow52w_a15h"),
            new FilterParameterValue(Resources.FP_20DayHighLow__20__or_more_above_Low, "ta_highlow52w_a20h"),
            new FilterParameterValue(Resources.FP_20DayHighLow__30__or_more_above_Low, "ta_highlow52w_a30h"),
            new FilterParameterValue(Resources.FP_20DayHighLow__40__or_more_above_Low_, "ta_highlow52w_a40h"),
            new FilterParameterValue(Resources.FP_20DayHighLow__50__or_more_above_Low, "ta_highlow52w_a50h"),
            new FilterParameterValue(Resources.FP_52DayHighLow__60__or_more_above_Low, "ta_highlow52w_a60h"),
            new FilterParameterValue(Resources.FP_52DayHighLow__70__or_more_above_Low, "ta_highlow52w_a70h"),
            new FilterParameterValue(Resources.FP_52DayHighLow__80__or_more_above_Low, "ta_highlow52w_a80h"),
            new FilterParameterValue(Resources.FP_52DayHighLow__90__or_more_above_Low, "ta_highlow52w_a90h"),
            new FilterParameterValue(Resources.FP_52DayHighLow__100__or_more_above_Low, "ta_highlow52w_a100h"),
            new FilterParameterValue(Resources.FP_52DayHighLow__120__or_more_above_Low, "ta_highlow52w_a120h"),
            new FilterParameterValue(Resources.FP_52DayHighLow__150__or_more_above_Low, "ta_highlow52w_a150h"),
            new FilterParameterValue(Resources.FP_52DayHighLow__200__or_more_above_Low, "ta_highlow52w_a200h"),
            new FilterParameterValue(Resources.FP_52DayHighLow__300__or_more_above_Low, "ta_highlow52w_a300h"),
            new FilterParameterValue(Resources.FP_52DayHighLow__500__or_more_above_Low, "ta_highlow52w_a500h"),
            new FilterParameterValue(Resources.FP_20DayHighLow__0_3__above_Low, "ta_highlow52w_a0to3h"),
            new FilterParameterValue(Resources.FP_20DayHighLow__0_5__above_Low, "ta_highlow52w_a0to5h"),
            new FilterParameterValue(Resources.FP_20DayHighLow__0_10__above_Low, "ta_highlow52w_a0to10h")
        };

        /// <summary>
        /// Returns the static array itself rather than a copy. Each read yields the same instance,
        /// with the entries in declaration order.
        /// </summary>
        public override FilterParameterValue[] Values
        {
            // Nothing is allocated here, so repeated reads are cheap. The cost is that callers
            // share mutable state.
            get { return PossibleValues; }
        }

        /// <summary>
        /// The default is FilterParameterValue.AnyValue, the same member that opens PossibleValues.
        /// A caller that falls back to the default therefore lands on the first choice listed in
        /// Values.
        /// </summary>
        public override FilterParameterValue DefaultValue
        {
            get { return FilterParameterValue.AnyValue; }
        }

        /// <summary>
        /// The caption is returned from a property rather than stored in the array, so it sits
        /// outside the selectable choices.
        /// </summary>
        public override string DisplayName
        {
            // The caption is a literal string, while the choice labels come from Resources. It
            // therefore reads the same whatever culture the resources resolve to.
            get { return "52-Day High/Low"; }
        }
    }
}
