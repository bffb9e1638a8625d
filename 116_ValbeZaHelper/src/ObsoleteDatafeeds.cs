/*
 * Holds the identifiers of twelve datafeeds that are treated as obsolete, and hands them out
 * together as one enumeration through List. Each identifier lives in its own private field, so
 * List is the only way callers can reach them.
 */
using ValbeZa.Plugins;
using System;
using System.Collections.Generic;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Defines a list of obsolete datafeeds.
    /// </summary>
    public static class ObsoleteDatafeeds
    {
        /// <summary>
        /// Each identifier is parsed from its text form once, when the class is first used. List
        /// then reuses these parsed values rather than parsing again.
        /// </summary>
        private static readonly Guid FxcmForexTicks = new Guid("61076A48-2122-437D-9B9F-A6FC8B07E64B");
        private static readonly Guid IqFeedStocksPeriodTicks = new Guid("857B387B-89CB-4E9C-8F11-79672C88EACC");
        private static readonly Guid IqFeedForexConversionPeriodTicks = new Guid("8F25BE7B-CC3D-4038-A864-2CA71A4F0BC0");
        private static readonly Guid TwsForexPeriodTicks = new Guid("98264AD1-EEA0-4E44-8957-9F3DB6B6A934");
        private static readonly Guid IqFeedStocksTicks = new Guid("C6FF73DE-D952-4736-84A0-41147925AE5F");
        private static readonly Guid IbTwsStocksTicks = new Guid("4e5200d1-3654-4d94-9ce8-c413db76f710");
        private static readonly Guid IbTwsForexTicks = new Guid("2263FF34-8F1F-41DB-8B07-CE9272555109");
        private static readonly Guid IbTwsForexPeriodTicks = new Guid("7ec6e0a8-afeb-4f67-94b6-136b332afdd1");
        private static readonly Guid IqFeedForex = new Guid("ED7B4BC6-FDDC-48A2-B4CF-DFA36A1391A0");
        private static readonly Guid BflFeedStocks = new Guid("1A17BE68-F570-47D9-8440-7D63BF9A9EA8");
        private static readonly Guid TwsForexConversionTicks = new Guid("4979CAAE-C2E5-4CBC-887E-4CB7F14E54DE");
        private static readonly Guid TwsForexConversionPeriodTicks = new Guid("3AC3B883-2F9A-443B-AB78-2000316F5A48");

        /// <summary>
        /// Gets an enumeration of collections of known obsolete datafeeds.
        /// </summary>
        public static IEnumerable<Guid> List
        {
            // Each read builds a new array. A caller that casts the result to Guid[] and edits it
            // changes only its own copy, never the fields or what later reads return.
            get
            {
                // The entries come in field declaration order, so anything that depends on
                // position sees that same order.
                return new[]
                       {
                           FxcmForexTicks,
                           IqFeedStocksPeriodTicks,
                           IqFeedForexConversionPeriodTicks,
                           TwsForexPeriodTicks,
                           IqFeedStocksTicks,
                           IbTwsStocksTicks,
                           IbTwsForexTicks,
                           IbTwsForexPeriodTicks,
                           IqFeedForex,
                           BflFeedStocks,
                           TwsForexConversionTicks,
                           TwsForexConversionPeriodTicks,
                       };
            }
        }
    }
}
