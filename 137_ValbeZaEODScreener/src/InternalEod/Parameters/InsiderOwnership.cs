/*
 * Defines the insider-ownership filter choices for the screener. Each option pairs a localized
 * label, a string key and a numeric threshold condition on the "InsiderOwnership" indicator. The
 * fixed array is handed to the FilterParameter base through CreateValues, and DisplayName gives
 * the caption.
 */
using System.Collections.Generic;
using ValbeZa.Internal.Eod.Parameters;
using ValbeZa.Internal.Eod.ScreenerApi;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
    class InsiderOwnership : FilterParameter
    {
        /// <summary>
        /// Thresholds are percentages. The low option builds ApiHelper.Less with 5, and every other
        /// option builds ApiHelper.Greater with its number; for example, the sh_insiderown_o40 key
        /// maps to Greater(InsiderOwnership, 40). The labels for 40 to 90 are composed at type
        /// initialization by appending two spaces, the number and a percent sign to Str_Above, as
        /// in Str_Above + "  40%".
        /// </summary>
        private static readonly FilterParamValue[] Values = new[]
        {
            new FilterParamValue(Properties.Resources.FP_FloatShort_Low___5__, "sh_insiderown_low", ApiHelper.Less(new Indicator("InsiderOwnership"), 5)),
            new FilterParamValue(Properties.Resources.FP_InsiderOwnership_High___30__, "sh_insiderown_high", ApiHelper.Greater(new Indicator("InsiderOwnership"), 30)),
            new FilterParamValue(Properties.Resources.FP_InsiderOwnership_Very_High___50__, "sh_insiderown_veryhigh", ApiHelper.Greater(new Indicator("InsiderOwnership"), 50)),
            new FilterParamValue(Properties.Resources.FP_EPSGrowth_Over_10, "sh_insiderown_o10", ApiHelper.Greater(new Indicator("InsiderOwnership"), 10)),
            new FilterParamValue(Properties.Resources.FP_EPSGrowth_Over_20, "sh_insiderown_o20", ApiHelper.Greater(new Indicator("InsiderOwnership"), 20)),
            new FilterParamValue(Properties.Resources.FP_EPSGrowth_Over_30, "sh_insiderown_o30", ApiHelper.Greater(new Indicator("InsiderOwnership"), 30)),
            new FilterParamValue(Properties.Resources.Str_Above + "  40%", "sh_insiderown_o40", ApiHelper.Greater(new Indicator("InsiderOwnership"), 40)),
            new FilterParamValue(Properties.Resources.Str_Above +"  50%", "sh_insiderown_o50", ApiHelper.Greater(new Indicator("InsiderOwnership"), 50)),
            new FilterParamValue(Properties.Resources.Str_Above+"  60%", "sh_insiderown_o60", ApiHelper.Greater(new Indicator("InsiderOwnership"), 60)),
            new FilterParamValue(Properties.Resources.Str_Above+"  70%", "sh_insiderown_o70", ApiHelper.Greater(new Indicator("InsiderOwnership"), 70)),
            new FilterParamValue(Properties.Resources.Str_Above+"  80%", "sh_insiderown_o80", ApiHelper.Greater(new Indicator("InsiderOwnership"), 80)),
            new FilterParamValue(Properties.Resources.Str_Above+"  90%", "sh_insiderown_o90", ApiHelper.Greater(new Indicator("InsiderOwnership"), 90)),

        };

        /// <summary>
        /// Hands back the shared static array, so every instance exposes the same objects in this
        /// declared order.
        /// </summary>
        protected override IEnumerable<FilterParamValue> CreateValues()
        {
            return Values;
        }

        public override string DisplayName
        {
            get
            {
                return Properties.Resources.FP_InsiderOwnership;
            }
        }
    }
}
