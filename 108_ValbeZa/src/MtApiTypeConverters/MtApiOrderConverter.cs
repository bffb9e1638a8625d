/*
 * Maps MtApi5 trade return codes to a reject reason and a diagnostic text; the other members
 * return fixed values (0, null or true). Success codes give None with a null text. Requote and
 * invalid stops give PriceOutOfRange with an empty text. Any other code, or no code, gives None
 * with a text that holds the comment, the ticket, the local and UTC times and the code.
 */
using System;
using System.Collections.Generic;
using ValbeZa.API;
using ValbeZa.Plugins;
using MtApi5;
using MtApiTypeConverters;
using AccountModels;
using BrokerAccounts;

namespace MtApiTypeConverters
{
    internal class MtApiOrderConverter
    {
        private readonly BrokerCatalog brokerCatalog;

        public MtApiOrderConverter(BrokerCatalog catalog)
        {
        }

        public int CalculateDeviation(double price, double referencePrice, int digits)
        {
            return 0;
        }

        public double CalculatePrice(int points, double referencePrice, int digits)
        {
            return 0;
        }

        public MqlTradeRequest CreateTradeRequest(ITradingOrder order, double price)
        {
            return null;
        }

        public static string GetOrderTypeName(ITradingOrder order)
        {
            return null;
        }

        public static string DescribeRequest(ITradingOrder order, ENUM_TRADE_REQUEST_ACTIONS action)
        {
            return null;
        }

        /// <summary>
        /// A null retCode means no code arrived; a null orderTicket prints as nothing in the text.
        /// </summary>
        public (OrderRejectReason RejectReason, string Description) ToRejectReason(ENUM_TRADE_RETCODE? retCode, string comment, ulong? orderTicket = default(ulong?))
        {
            var text = "";
            if (retCode == ENUM_TRADE_RETCODE.TRADE_RETCODE_DONE ||
                retCode == ENUM_TRADE_RETCODE.TRADE_RETCODE_DONE_PARTIAL ||
                retCode == ENUM_TRADE_RETCODE.TRADE_RETCODE_PLACED)
                return (OrderRejectReason.None, null);

            // Drops the comment's last character, so "ok." becomes "ok"; a null or empty comment
            // is kept as it is.
            if (!string.IsNullOrEmpty(comment))
                comment = comment.Remove(comment.Length - 1);

            switch (retCode)
            {
                case null:
                    // The stamps show month and day without leading zeros, plus milliseconds;
                    // DateTime.Now is read twice, so the two stamps may differ slightly.
                    text =
                        $"L2 / a:{comment} / c:{orderTicket} / t.1:{DateTime.Now:yyyy-M-d--HH-mm-ss.fff} / t.2:{DateTime.Now.ToUniversalTime():yyyy-M-d--HH-mm-ss.fff} (Unknown ret code)";
                    break;
                // Returns before text is filled, so the description here is the empty string.
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_REQUOTE:
                    return (OrderRejectReason.PriceOutOfRange, text);
                case ENUM_TRADE_RETCODE.TRADE_RETCODE_INVALID_STOPS:
                    return (OrderRejectReason.PriceOutOfRange, text);
                default:
                    // Same layout as the null case, except that the code's enum name goes in the
                    // parentheses.
                    text =
                        $"L2 / a:{comment} / c:{orderTicket} / t.1:{DateTime.Now.ToString("yyyy-M-d--HH-mm-ss.fff")} / t.2:{DateTime.Now.ToUniversalTime().ToString("yyyy-M-d--HH-mm-ss.fff")} ({retCode})";
                    break;
            }

            // None here does not mean success: only the success branch returns a null description.
            return (OrderRejectReason.None, text);
        }

        public static bool IsHandledCode(int code)
        {
            return true;
        }

        public static int GetDigits(IInstrument instrument, string fieldName, int defaultDigits)
        {
            return 0;
        }
    }
}
