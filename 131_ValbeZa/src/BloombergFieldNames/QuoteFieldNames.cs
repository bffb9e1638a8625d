/*
 * Holds the field-name lists and cached Blpapi Name keys for quote data, and copies live Level 1
 * values from a message element onto a Level1Quote. ApplyLevel1Quote checks each field with
 * HasElement before reading it. A message that carries only some fields therefore updates only
 * those parts of the quote and leaves the others as they were.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using Bloomberglp.Blpapi;
using Name = Bloomberglp.Blpapi.Name;

namespace BloombergFieldNames
{
    internal sealed class QuoteFieldNames
    {
        /// <summary>
        /// Real-time quote fields. OptionFieldNames unions this list with the option fields, so any
        /// entry added here also reaches the option field list.
        /// </summary>
        internal static readonly List<string> Level1FieldNames = new List<string>
        {
            "TIME",
            "ASK",
            "ASK_SIZE",
            "BID",
            "BID_SIZE",
            "LAST_TRADE_PRICE_TIME_TODAY_RT",
            "LAST_PRICE",
            "SIZE_LAST_TRADE"
        };

        /// <summary>
        /// Alternative quote field set and the base that LegacyOptionFieldNames unions with.
        /// SIZE_LAST_TRADE appears in both this list and the real-time list.
        /// </summary>
        internal static readonly List<string> LegacyFieldNames = new List<string>
        {
            "PX_ASK",
            "ASK_SIZE_CR",
            "PX_BID",
            "BID_SIZE_CR",
            "PX_LAST",
            "LAST_UPDATE",
            "SIZE_LAST_TRADE"
        };

        /// <summary>
        /// Each Name is created once, when the class initializes, and is then shared by every
        /// lookup that uses it.
        /// </summary>
        internal static readonly Name SequenceNumberName = Name.GetName("sequenceNumber");
        private static readonly Name LastUpdateDateName = Name.GetName("LAST_UPDATE_DT");
        private static readonly Name SubcategoryName = Name.GetName("subcategory");
        private static readonly Name FieldDataName = Name.GetName("fieldData");
        internal static readonly Name SecurityName = Name.GetName("security");
        private static readonly Name CategoryName = Name.GetName("category");
        private static readonly Name MessageName = Name.GetName("message");
        private static readonly Name SourceName = Name.GetName("source");
        private static readonly Name CodeName = Name.GetName("code");

        /// <summary>Sets the quote's prices, sizes and volume from the live fields the message holds.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyLevel1Quote(Element element, Level1Quote quote)
        {
            if (element.HasElement("LAST_PRICE"))
                quote.SetLastPrice(element.GetElementAsFloat64("LAST_PRICE"));
            if (element.HasElement("BID"))
                quote.SetBidPrice(element.GetElementAsFloat64("BID"));
            if (element.HasElement("ASK"))
                quote.SetAskPrice(element.GetElementAsFloat64("ASK"));
            if (element.HasElement("BID_SIZE"))
                quote.SetBidSize((int)element.GetElementAsInt64("BID_SIZE"));
            if (element.HasElement("ASK_SIZE"))
                quote.SetAskSize((int)element.GetElementAsInt64("ASK_SIZE"));
            // Unlike the sizes, volume is passed on as a 64-bit value.
            if (element.HasElement("VOLUME"))
                quote.SetVolume(element.GetElementAsInt64("VOLUME"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CheckResponseErrors(Element element) { }
    }
}
