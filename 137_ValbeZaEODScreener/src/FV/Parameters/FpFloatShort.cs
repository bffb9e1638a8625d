/*
 * Defines the choices for a float short filter as a fixed list of label-and-code pairs. The list
 * starts with an any-value entry, which is also the default, and the display name comes from the
 * Resources class. The list is built once into a static array, and Values returns that array as
 * is.
 */
using ValbeZa.EODScreener.Properties;
using ValbeZa.Internal.Eod;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpFloatShort : FilterParameter
    {
        /// <summary>
        /// Holds fifteen entries in this order: AnyValue, then low and high, then under thresholds
        /// u5 to u30, then over thresholds o5 to o30, both in steps of 5. Each threshold code ends
        /// in u or o plus its number. Several labels reuse resource strings named for other
        /// parameters, so editing those texts changes this list too.
        /// </summary>
        private static readonly FilterParameterValue[] Values000 = new[]
        {
            FilterParameterValue.AnyValue,
            new FilterParameterValue(Resources.FP_FloatShort_Low___5__, "sh_short_low"),
            new FilterParameterValue(Resources.FP_NetProfitMargin_High___20__, "sh_short_high"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_5, "sh_short_u5"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_10, "sh_short_u10"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_15, "sh_short_u15"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_20, "sh_short_u20"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_25, "sh_short_u25"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Under_30, "sh_short_u30"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_5, "sh_short_o5"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_10, "sh_short_o10"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_15, "sh_short_o15"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_20, "sh_short_o20"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_25, "sh_short_o25"),
            new FilterParameterValue(Resources.FP_EPSGrowth_Over_30, "sh_short_o30")
        };

        public override FilterParameterValue[] Values
        {
            // Returns the static array itself, not a copy, so every call and every instance share
            // one array.
            get { return Values000; }
        }

        public override FilterParameterValue DefaultValue
        {
            // Reads FilterParameterValue.AnyValue, as the first array entry does, so the default
            // matches the head of the list.
            get { return FilterParameterValue.AnyValue; }
        }

        public override string DisplayName
        {
            get { return Resources.FP_FloatShort; }
        }
    }
}
