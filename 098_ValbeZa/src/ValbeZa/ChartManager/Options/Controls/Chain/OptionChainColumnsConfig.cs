/*
 * Builds a lookup, once at type initialization, from each listed option chain column to its
 * display state: a shortened header text, a background color and a right-alignment flag. Header
 * text comes from localized resource strings passed through AbbreviateHeader, which removes side
 * and prefix words and shortens long terms using the Replaces table. Bid, ask, middle, greek,
 * trading and strike columns each share a tint, and the calls and puts halves mirror each other
 * around the strike column. Static initializers run in text order, so Replaces and the color
 * fields must stay above Map, or Map would be built with a null table or empty colors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using ValbeZa.ChartManager.Options.States;
using ValbeZa.Helper;
using ValbeZa.ChartManager.Properties;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager.Options.Controls.Chain
{
    using Resources = ValbeZa.ChartManager.Properties.Resources;

    public static class OptionChainColumnsConfig
    {
        /// <summary>
        /// Find-and-replace pairs for headers, applied in turn. Matching is case-sensitive and
        /// ordinal, so "option " only matches lowercase text, and an empty value deletes the key
        /// text.
        /// </summary>
        private static readonly Dictionary<string, string> Replaces = new Dictionary<string, string>
        {
            {"option ", string.Empty},
            {"Calls ", string.Empty},
            {"Puts ", string.Empty},
            {"Implied Volatility", "IV"},
            {"Open Interest", "OI"},
            {"TimeValue", "TV"},
            {"Quantity", "Qty"}
        };

        /// <summary>
        /// Wraps one column into its state object. alignRightColumns defaults to true, and only the
        /// time value entries in Map pass false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static OptionChainColumnState Fill(OptionChainColumn column, string description, Color color, bool alignRightColumns = true)
        {
            // The resource text is abbreviated here, so every state in Map carries the shortened
            // header rather than the raw resource string.
            return new OptionChainColumnState(AbbreviateHeader(description), column, color, alignRightColumns);
        }

        /// <summary>
        /// Applies each Replaces pair to the running result, so later pairs see the output of
        /// earlier ones. For example, "Calls Implied Volatility" loses "Calls " to give "Implied
        /// Volatility", which then becomes "IV". A null description throws on the first Replace,
        /// and an empty one comes back empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string AbbreviateHeader(string description)
        {
            var desc = description;
            foreach (var item in Replaces)
            {
                // Replace returns a new string, so the result must be reassigned for the next pair
                // to build on it.
                desc = desc.Replace(item.Key, item.Value);
            }
            return desc;
        }

        /// <summary>
        /// Tints derived through ColorsExt.GetLighter from a base color. Strike and Trading share
        /// DarkSlateGray but use amounts 100 and 200, so they remain distinct.
        /// </summary>
        public static readonly Color Delta = ColorsExt.GetLighter(Color.DeepSkyBlue, 100);
        public static readonly Color Strike = ColorsExt.GetLighter(Color.DarkSlateGray, 100);
        public static readonly Color Trading = ColorsExt.GetLighter(Color.DarkSlateGray, 200);

        /// <summary>
        /// The bid, ask and middle tints color the quote columns and their size columns on both the
        /// calls and puts sides.
        /// </summary>
        public static readonly Color Ask = ColorsExt.GetLighter(Color.Green, 100);
        public static readonly Color Bid = ColorsExt.GetLighter(Color.Red, 100);
        public static readonly Color Middle = ColorsExt.GetLighter(Color.DarkOrange, 100);
        /// <summary>
        /// Color.Empty is given to columns with no assigned tint: spread, last, volume, open
        /// interest and implied volatility.
        /// </summary>
        public static readonly Color Default = Color.Empty;

        /// <summary>
        /// Each entry is built with the same column value it is stored under, so a state's column
        /// always matches its key. A repeated key in this initializer would throw during type
        /// initialization and make the whole class unusable.
        /// </summary>
        public static readonly Dictionary<OptionChainColumn, OptionChainColumnState> Map = new Dictionary<OptionChainColumn, OptionChainColumnState>
        {
            {OptionChainColumn.CallsBidSize, Fill(OptionChainColumn.CallsBidSize, Resources.Str_OptionChainColumnsConfig_CallsBidSize, Bid)},
            {OptionChainColumn.CallsBid, Fill(OptionChainColumn.CallsBid, Resources.Str_OptionChainColumnsConfig_CallsBid, Bid)},
            {OptionChainColumn.CallsMiddle, Fill(OptionChainColumn.CallsMiddle, Resources.Str_OptionChainColumnsConfig_CallsMid, Middle)},
            {OptionChainColumn.CallsAsk, Fill(OptionChainColumn.CallsAsk, Resources.Str_OptionChainColumnsConfig_CallsAsk, Ask)},
            {OptionChainColumn.CallsAskSize, Fill(OptionChainColumn.CallsAskSize, Resources.Str_OptionChainColumnsConfig_CallsAskSize, Ask)},
            {OptionChainColumn.CallsSpread, Fill(OptionChainColumn.CallsSpread, Resources.Str_OptionChainColumnsConfig_CallsSpread, Default)},
            {OptionChainColumn.CallsLast, Fill(OptionChainColumn.CallsLast, Resources.Str_OptionChainColumnsConfig_CallsLast, Default)},

            {OptionChainColumn.CallsVolume, Fill(OptionChainColumn.CallsVolume, Resources.Str_OptionChainColumnsConfig_CallsVolume, Default)},
            {OptionChainColumn.CallsOpenInterest, Fill(OptionChainColumn.CallsOpenInterest, Resources.Str_OptionChainColumnsConfig_CallsOI, Default)},
            {OptionChainColumn.CallsImpliedVolatility, Fill(OptionChainColumn.CallsImpliedVolatility, Resources.Str_OptionChainColumnsConfig_CallsIV, Default)},

            {OptionChainColumn.CallsDelta, Fill(OptionChainColumn.CallsDelta, Resources.Str_OptionChainColumnsConfig_CallsDelta, Delta)},
            {OptionChainColumn.CallsGamma, Fill(OptionChainColumn.CallsGamma, Resources.Str_OptionChainColumnsConfig_CallsGamma, Delta)},
            {OptionChainColumn.CallsVega, Fill(OptionChainColumn.CallsVega, Resources.Str_OptionChainColumnsConfig_CallsVega, Delta)},
            {OptionChainColumn.CallsTheta, Fill(OptionChainColumn.CallsTheta, Resources.Str_OptionChainColumnsConfig_CallsTheta, Delta)},
            {OptionChainColumn.CallsOpenProfitLoss, Fill(OptionChainColumn.CallsOpenProfitLoss, Resources.Str_OptionChainColumnsConfig_CallsOpenPL, Trading)},
            {OptionChainColumn.CallsOpenQuantity, Fill(OptionChainColumn.CallsOpenQuantity, Resources.Str_OptionChainColumnsConfig_CallsOpenQty, Trading)},
			{OptionChainColumn.CallsTimeValue, Fill(OptionChainColumn.CallsTimeValue, Resources.Str_OptionChainColumnsConfig_CallsTimeValue, Trading, false)},

            {OptionChainColumn.Strike, Fill(OptionChainColumn.Strike, Resources.Str_OptionChainColumnsConfig_Strike, Strike)},

            {OptionChainColumn.PutsBidSize, Fill(OptionChainColumn.PutsBidSize, Resources.Str_OptionChainColumnsConfig_PutsBidSize, Bid)},
            {OptionChainColumn.PutsBid, Fill(OptionChainColumn.PutsBid, Resources.Str_OptionChainColumnsConfig_PutsBid, Bid)},
            {OptionChainColumn.PutsMiddle, Fill(OptionChainColumn.PutsMiddle, Resources.Str_OptionChainColumnsConfig_PutsMid, Middle)},
            {OptionChainColumn.PutsAsk, Fill(OptionChainColumn.PutsAsk, Resources.Str_OptionChainColumnsConfig_PutsAsk, Ask)},
            {OptionChainColumn.PutsAskSize, Fill(OptionChainColumn.PutsAskSize, Resources.Str_OptionChainColumnsConfig_PutsAskSize, Ask)},
            {OptionChainColumn.PutsSpread, Fill(OptionChainColumn.PutsSpread, Resources.Str_OptionChainColumnsConfig_PutsSpread, Default)},
            {OptionChainColumn.PutsLast, Fill(OptionChainColumn.PutsLast, Resources.Str_OptionChainColumnsConfig_PutsLast, Default)},

            {OptionChainColumn.PutsVolume, Fill(OptionChainColumn.PutsVolume, Resources.Str_OptionChainColumnsConfig_PutsVolume, Default)},
            {OptionChainColumn.PutsOpenInterest, Fill(OptionChainColumn.PutsOpenInterest, Resources.Str_OptionChainColumnsConfig_PutsOI, Default)},
            {OptionChainColumn.PutsImpliedVolatility, Fill(OptionChainColumn.PutsImpliedVolatility, Resources.Str_OptionChainColumnsConfig_PutsIV, Default)},

            {OptionChainColumn.PutsDelta, Fill(OptionChainColumn.PutsDelta, Resources.Str_OptionChainColumnsConfig_PutsDelta, Delta)},
            {OptionChainColumn.PutsGamma, Fill(OptionChainColumn.PutsGamma, Resources.Str_OptionChainColumnsConfig_PutsGamma, Delta)},
            {OptionChainColumn.PutsVega, Fill(OptionChainColumn.PutsVega, Resources.Str_OptionChainColumnsConfig_PutsVega, Delta)},
            {OptionChainColumn.PutsTheta, Fill(OptionChainColumn.PutsTheta, Resources.Str_OptionChainColumnsConfig_PutsTheta, Delta)},
            {OptionChainColumn.PutsOpenProfitLoss, Fill(OptionChainColumn.PutsOpenProfitLoss, Resources.Str_OptionChainColumnsConfig_PutsOpenPL, Trading)},
            {OptionChainColumn.PutsOpenQuantity, Fill(OptionChainColumn.PutsOpenQuantity, Resources.Str_OptionChainColumnsConfig_PutsOpenQty, Trading)},
            {OptionChainColumn.PutsTimeValue, Fill(OptionChainColumn.PutsTimeValue, Resources.Str_OptionChainColumnsConfig_PutsTimeValue, Trading, false)}
        };
    }
}
