/*
 * Defines the FloatShort screener filter as a fixed list of preset choices, each pairing a display
 * label from the resources, a string id such as "sh_short_u10", and a condition that compares the
 * "FloatShort" indicator with a threshold using Less or Greater from ApiHelper. The list is a
 * static array built once, and CreateValues hands it to the FilterParameter base, while
 * DisplayName supplies the filter's own label. The ids follow a pattern: "u" plus a number builds
 * a Less condition with that number, and "o" plus a number builds a Greater condition. For
 * example, "sh_short_o15" yields Greater(new Indicator("FloatShort"), 15).
 */
using System.Collections.Generic;
using ValbeZa.EODScreener.Properties;
using ValbeZa.Internal.Eod.Parameters;
using ValbeZa.Internal.Eod.ScreenerApi;
using static ValbeZa.Internal.Eod.ScreenerApi.ApiHelper;
using static ValbeZa.EODScreener.Properties.Resources;
using Resources = ValbeZa.Internal.Eod.Parameters.Resources;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
    /// <summary>
    /// FloatShort Parameter
    /// </summary>
    /// <seealso cref="ValbeZa.Internal.Eod.Parameters.FilterParameter" />
    internal class FloatShort : FilterParameter
    {
		/// <summary>
		/// The filter values.
		/// </summary>
        private static readonly FilterParamValue[] _values = new[]
                   {
                       new FilterParamValue(FP_FloatShort_Low___5__, "sh_short_low",
                                            Less(new Indicator("FloatShort"), 5)),
                       new FilterParamValue(FP_NetProfitMargin_High___20__, "sh_short_high",
                                            Greater(new Indicator("FloatShort"), 20)),
                       new FilterParamValue(FP_EPSGrowth_Under_5, "sh_short_u5",
                                            Less(new Indicator("FloatShort"), 5)),
                       new FilterParamValue(FP_EPSGrowth_Under_10, "sh_short_u10",
                                            Less(new Indicator("FloatShort"), 10)),
                       new FilterParamValue(FP_EPSGrowth_Under_15, "sh_short_u15",
                                            Less(new Indicator("FloatShort"), 15)),
                       new FilterParamValue(FP_EPSGrowth_Under_20, "sh_short_u20",
                                            Less(new Indicator("FloatShort"), 20)),
                       new FilterParamValue(FP_EPSGrowth_Under_25, "sh_short_u25",
                                            Less(new Indicator("FloatShort"), 25)),
                       new FilterParamValue(FP_EPSGrowth_Under_30, "sh_short_u30",
                                            Less(new Indicator("FloatShort"), 30)),
                       new FilterParamValue(FP_EPSGrowth_Over_5, "sh_short_o5",
                                            Greater(new Indicator("FloatShort"), 5)),
                       new FilterParamValue(FP_EPSGrowth_Over_10, "sh_short_o10",
                                            Greater(new Indicator("FloatShort"), 10)),
                       new FilterParamValue(FP_EPSGrowth_Over_15, "sh_short_o15",
                                            Greater(new Indicator("FloatShort"), 15)),
                       new FilterParamValue(FP_EPSGrowth_Over_20, "sh_short_o20",
                                            Greater(new Indicator("FloatShort"), 20)),
                       new FilterParamValue(FP_EPSGrowth_Over_25, "sh_short_o25",
                                            Greater(new Indicator("FloatShort"), 25)),
                       new FilterParamValue(FP_EPSGrowth_Over_30, "sh_short_o30",
                                            Greater(new Indicator("FloatShort"), 30))
                   };

		/// <summary>
		/// Creates the values.
		/// </summary>
		/// <returns></returns>
        protected override IEnumerable<FilterParamValue> CreateValues()
         {
            // Returns the static array itself rather than a new one. Every call, and every
            // FloatShort instance, receives the same fourteen FilterParamValue objects, which are
            // created once when the type is first used. Changing a threshold or adding a choice
            // therefore means editing the _values initializer above.
            return _values;
         }

		/// <summary>
		/// Gets the display name.
		/// </summary>
		/// <value>
		/// The display name.
		/// </value>
        public override string DisplayName => Resources.FloatShort;
    }
}
