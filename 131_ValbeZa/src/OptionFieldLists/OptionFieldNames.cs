/*
 * Builds the option field lists by extending each quote list from QuoteFieldNames with greeks,
 * implied volatility and open interest.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Instruments;
using Bloomberglp.Blpapi;
using BloombergFieldNames;

namespace OptionFieldLists
{
    internal static class OptionFieldNames
    {
        /// <summary>
        /// Union drops duplicates and keeps first-seen order, so the eight Level 1 names come
        /// first, followed by the six option names.
        /// </summary>
        internal static readonly List<string> OptionQuoteFieldNames = QuoteFieldNames.Level1FieldNames.Union(new List<string>
        {
            "THETA_MID_RT",
            "DELTA_MID_RT",
            "GAMMA_MID_RT",
            "VEGA_MID_RT",
            "IVOL_MID_RT",
            "RT_OPEN_INTEREST"
        }).ToList();

        internal static readonly List<string> LegacyOptionFieldNames = QuoteFieldNames.LegacyFieldNames.Union(new List<string>
        {
            "THETA_MID",
            "DELTA_MID",
            "GAMMA_MID",
            "VEGA_MID",
            "IVOL_MID",
            "OPEN_INT"
        }).ToList();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyOptionUpdate(Element element, OptionUpdate update) { }
    }
}
