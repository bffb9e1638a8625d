/*
 * Adds extension helpers on TriggerOnPriceType: equality tests for six enum values, a quote-price
 * lookup, and mappings that collapse the two combined bid/ask types to ASK. GetPrice, ToSingle and
 * ToLocalizedStringSingle share this collapsing rule, so a combined type is priced, reduced and
 * labelled as ask.
 */
using System.Linq;

namespace ValbeZa.Plugins
{
    public static class TriggerOnPriceTypeExt
    {
        public static bool IsNone(this UserControls.TriggerOnPriceType type)
        {
            return type == UserControls.TriggerOnPriceType.NONE;
        }

        public static bool IsLast(this UserControls.TriggerOnPriceType type)
        {
            return type == UserControls.TriggerOnPriceType.LAST;
        }

        public static bool IsAsk(this UserControls.TriggerOnPriceType type)
        {
            return type == UserControls.TriggerOnPriceType.ASK;
        }

        public static bool IsBid(this UserControls.TriggerOnPriceType type)
        {
            return type == UserControls.TriggerOnPriceType.BID;
        }

        /// <summary>
        /// BID_ASK is the "and" variant, distinct from BID_ASK_EITHER, which IsAskOrBid tests.
        /// </summary>
        public static bool IsAskAndBid(this UserControls.TriggerOnPriceType type)
        {
            return type == UserControls.TriggerOnPriceType.BID_ASK;
        }

        public static bool IsAskOrBid(this UserControls.TriggerOnPriceType type)
        {
            return type == UserControls.TriggerOnPriceType.BID_ASK_EITHER;
        }

        /// <summary>
        /// Returns the corresponding price for the given price type from a quote
        /// or in case both Bid/Ask are to be used, the Ask Price
        /// </summary>
        /// <param name="quote"></param>
        /// <returns></returns>
        public static double GetPrice(this UserControls.TriggerOnPriceType type, Level1Quote quote)
        {
            // Only BID and LAST read their own field. ASK, BID_ASK, BID_ASK_EITHER, NONE and any
            // other value all fall through to quote.Ask.
            if (type == UserControls.TriggerOnPriceType.BID)
                return quote.Bid;
            if (type == UserControls.TriggerOnPriceType.LAST)
                return quote.Last;
            return quote.Ask; //for all Ask types
        }

        public static UserControls.TriggerOnPriceType ToSingle(this UserControls.TriggerOnPriceType type)
        {
            // Maps both combined types to ASK, e.g. BID_ASK_EITHER becomes ASK, so callers needing
            // one price side get the side GetPrice reads. Other values pass through unchanged.
            switch (type)
            {
                case UserControls.TriggerOnPriceType.BID_ASK:
                    return UserControls.TriggerOnPriceType.ASK;
                case UserControls.TriggerOnPriceType.BID_ASK_EITHER:
                    return UserControls.TriggerOnPriceType.ASK;
                default:
                    return type;
            }
        }

        public static string ToLocalizedStringSingle(this UserControls.TriggerOnPriceType type)
        {
            // Labels the same single type that ToSingle would return, using ASK's localized text
            // for both combined types.
            switch (type)
            {
                case UserControls.TriggerOnPriceType.BID_ASK:
                    return UserControls.TriggerOnPriceType.ASK.ToLocalizedString();
                case UserControls.TriggerOnPriceType.BID_ASK_EITHER:
                    return UserControls.TriggerOnPriceType.ASK.ToLocalizedString();
                default:
                    return type.ToLocalizedString();
            }
        }

    }
}
