#region Using Declarations

using System;
using ValbeZa.API;
using ValbeZa.Plugins;
using QuickFix;

#endregion

namespace ValbeZa.Helper
{
    /// <summary>
    /// Class FixHelper.
    /// </summary>
    public static class FixHelper
    {
        /// <summary>
        /// FIX specification date time format
        /// https://www.onixs.biz/fix-dictionary/4.3/app_f.html
        /// </summary>
        public const string DateTimeFromat = "yyyyMMdd-HH:mm:ss";

        #region Native types conversions

        /// <summary>
        /// Returns <see cref="OrderDirection"/> for a FIX message condition
        /// </summary>
        public static OrderDirection FromFixOrderAction(char data)
        {
            // FIX Side '1' is buy and '2' is sell. Any other code, including '\0' from a missing
            // tag, is treated as Buy.
            switch (data)
            {
                case '1':
                    return OrderDirection.Buy;
                case '2':
                    return OrderDirection.Sell;
                default:
                    return OrderDirection.Buy;
            }
        }

        /// <summary>
        /// Returns <see cref="OrderType"/> for a FIX message condition
        /// </summary>
        public static OrderType FromFixOrderType(char data)
        {
            // Only Market ('1') and Limit ('2') are recognised. Stop codes, and a missing tag,
            // come back as Market.
            switch (data)
            {
                case '1':
                    return OrderType.Market;
                case '2':
                    return OrderType.Limit;
                default:
                    return OrderType.Market;
            }
        }

        /// <summary>
        /// Returns <see cref="OrderState"/> for a FIX message condition
        /// </summary>
        public static OrderState FromFixOrderState(char data)
        {
            // Codes '1' and '7' also map to Filled, so a partial fill reports as Filled. Comparing
            // FilledQuantity with Quantity is what tells the two apart.
            switch (data)
            {
                case '0': // OMS - "O"
                case 'A': // Exchange - "A"
                    return OrderState.Submitted;
                case '3': // OMS - "SD", Exchange - "D" Filled
                    return OrderState.Expired;
                case '4':
                    return OrderState.Cancelled;
                case '8':
                    return OrderState.Rejected;
                case '7':
                case '1':
                case '2': // OMS - "5", Exchange - "F" Filled
                    return OrderState.Filled;
                default:
                    return OrderState.Unknown;
            }
        }

        /// <summary>
        /// Converts FIX message TIF to a <see cref="TimeInForce"/>
        /// </summary>
        public static TimeInForce FromFixTimeInForce(char data)
        {
            // Only '1' (GTC) is recognised; every other code, including a missing tag, becomes
            // Day.
            switch (data)
            {
                case '1':
                    return TimeInForce.GTC;
                default:
                    return TimeInForce.Day;
            }
        }

        /// <summary>
        /// Converts FIX order reject reason to a human friendly string.
        /// </summary>
        /// <param name="reason">The reason.</param>
        /// <returns>Reject reason text.</returns>
        public static string FromFixRejReason(int reason)
        {
            // The returned text becomes FixExecutionReport.Text. Code that matches on it must use
            // these exact strings, which do not always equal the constant names.
            switch (reason)
            {
                case (int)QuickFix.Fields.OrdRejReason.BROKER_OPTION:
                    return "BROKER_OPTION";
                case (int)QuickFix.Fields.OrdRejReason.EXCHANGE_CLOSED:
                    return "EXCHANGE_CLOSED";
                case (int)QuickFix.Fields.OrdRejReason.ORDER_EXCEEDS_LIMIT:
                    return "ORDER_EXCEEDS_LIMIT";
                case (int)QuickFix.Fields.OrdRejReason.UNKNOWN_ORDER:
                    return "UNKNOWN_MOD";
                case (int)QuickFix.Fields.OrdRejReason.DUPLICATE_OF_A_VERBALLY_COMMUNICATED_ORDER:
                    return "DUPLICATE_VERBAL";
                case (int)QuickFix.Fields.OrdRejReason.STALE_ORDER:
                    return "STALE_ORDER";
                case (int)QuickFix.Fields.OrdRejReason.UNSUPPORTED_ORDER_CHARACTERISTIC:
                    return "UNSUPPORTED_ORDER_CHARACTERISTIC";
                case (int)QuickFix.Fields.OrdRejReason.TOO_LATE_TO_ENTER:
                    return "TOO_LATE_TO_CANCEL";
                case (int)QuickFix.Fields.OrdRejReason.INCORRECT_QUANTITY:
                    return "INCORRECT_QUANTITY";
                case (int)QuickFix.Fields.OrdRejReason.OTHER:
                default:
                    return "OTHER";
            }
        }

        /// <summary>
        /// Convert FIX market data request reject to a human friendly string
        /// </summary>
        public static string FromFixMdReqRejReason(char c)
        {
            // MDReqRejReason constants are compared as chars. An unlisted code gives "OTHER".
            switch (c)
            {
                case (char)QuickFix.Fields.MDReqRejReason.DUPLICATE_MDREQID:
                    return "DUPLICATE_MDREQID";
                case (char)QuickFix.Fields.MDReqRejReason.INSUFFICIENT_BANDWIDTH:
                    return "INSUFFICIENT_BANDWIDTH";
                case (char)QuickFix.Fields.MDReqRejReason.INSUFFICIENT_PERMISSIONS:
                    return "INSUFFICIENT_PERMISSIONS";
                case (char)QuickFix.Fields.MDReqRejReason.UNKNOWN_SYMBOL:
                    return "UNKNOWN_SYMBOL";
                default:
                    return "OTHER";
            }
        }

        #endregion

        #region Safe parsers

        public static double GetDouble(this FieldMap message, int filed)
        {
            // The field is parsed as decimal and then cast to double. A missing field gives 0,
            // whereas SafeGetDouble gives NaN.
            return message.IsSetField(filed) ? (double)message.GetDecimal(filed) : default;
        }

        public static bool HasGroup(this FieldMap message, int group)
        {
            try
            {
                if (message == null) return false;
                // QuickFIX group instances are 1-based, so this looks up the first instance of the
                // group tag. Any exception, such as one for an absent group, is logged and
                // reported as false.
                return message.GetGroup(1, group) != null;
            }
            catch (Exception ex)
            {
                Log.SendErrorLog(LSCategories.ORDERS, "HasGroup()", ex);
                return false;
            }
        }

        /// <summary>
        /// Safely retrieves FIX message filed.
        /// </summary>
        /// <param name="message">FIX message.</param>
        /// <param name="filed">Filed number.</param>
        /// <returns>Empty string if filed does not exist in the message.</returns>
        public static string SafeGetField(this QuickFix.Message message, int filed)
        {
            // This takes a Message, not a FieldMap, so unlike the other helpers it cannot be used
            // on groups.
            return message.IsSetField(filed) ? message.GetField(filed) : string.Empty.ToLower();
        }

        /// <summary>
        /// Safely retrieves FIX message filed.
        /// </summary>
        /// <param name="message">FIX message.</param>
        /// <param name="filed">Filed number.</param>
        /// <returns>False if filed does not exist in the message.</returns>
        public static bool SafeGetBool(this FieldMap message, int filed)
        {
            // A missing field reads as false, so an absent flag looks the same as an explicit N.
            return message.IsSetField(filed) && message.GetBoolean(filed);
        }
        /// <summary>
        /// Safely retrieves FIX message string filed.
        /// </summary>
        /// <param name="message">FIX message.</param>
        /// <param name="filed">Filed number.</param>
        /// <returns>Empty string if filed does not exist in the message.</returns>
        public static string SafeGetString(this FieldMap message, int filed)
        {
            return message.IsSetField(filed) ? message.GetString(filed) : string.Empty;
        }

        /// <summary>
        /// Safely retrieves FIX message char filed.
        /// </summary>
        /// <param name="message">FIX message.</param>
        /// <param name="filed">Filed number.</param>
        /// <returns>Default char if filed does not exist in the message.</returns>
        public static char SafeGetChar(this FieldMap message, int filed)
        {
            // A missing field gives '\0', which is the value the FromFix mappers fall back on.
            return message.IsSetField(filed) ? message.GetChar(filed) : default;
        }

        /// <summary>
        /// Safely retrieves FIX message double filed.
        /// </summary>
        /// <param name="message">FIX message.</param>
        /// <param name="filed">Filed number.</param>
        /// <returns>NaN if filed does not exist in the message.</returns>
        public static double SafeGetDouble(this FieldMap message, int filed)
        {
            // A missing field gives NaN here, not zero, so a comparison against it is always
            // false.
            return message.IsSetField(filed) ? message.GetDouble(filed) : double.NaN;
        }

        /// <summary>
        /// Safely retrieves FIX message decimal filed.
        /// </summary>
        /// <param name="message">FIX message.</param>
        /// <param name="filed">Filed number.</param>
        /// <returns>Zero if filed does not exist in the message.</returns>
        public static decimal SafeGetDecimal(this FieldMap message, int filed)
        {
            // A missing field gives 0m, which the execution report then casts to 0.0.
            return message.IsSetField(filed) ? message.GetDecimal(filed) : default;
        }

        /// <summary>
        /// Safely retrieves FIX message int filed.
        /// </summary>
        /// <param name="message">FIX message.</param>
        /// <param name="filed">Filed number.</param>
        /// <returns>Zero if filed does not exist in the message.</returns>
        public static int SafeGetInt(this FieldMap message, int filed)
        {
            return message.IsSetField(filed) ? message.GetInt(filed) : 0;
        }

        /// <summary>
        /// Safely retrieves FIX message date filed.
        /// </summary>
        /// <param name="message">FIX message.</param>
        /// <param name="filed">Filed number.</param>
        /// <returns>MinValue date time if the filed does not exist in the message.</returns>
        public static DateTime SafeGetUtcDate(this FieldMap message, int filed)
        {
            // Reads a date-only field; a missing field gives DateTime.MinValue.
            return message.IsSetField(filed) ? message.GetDateOnly(filed) : DateTime.MinValue;
        }

        /// <summary>
        /// Safely retrieves FIX message date time filed.
        /// </summary>
        /// <param name="message">FIX message.</param>
        /// <param name="filed">Filed number.</param>
        /// <returns>MinValue date time if the filed does not exist in the message.</returns>
        public static DateTime SafeGetUtcTime(this FieldMap message, int filed)
        {
            return message.IsSetField(filed) ? message.GetTimeOnly(filed) : DateTime.MinValue;
        }

        /// <summary>
        /// Safely retrieves FIX message time stamp filed.
        /// </summary>
        /// <param name="message">FIX message.</param>
        /// <param name="filed">Filed number.</param>
        /// <returns>MinValue date time if the filed does not exist in the message.</returns>
        public static DateTime SafeGetUtcTimeStamp(this FieldMap message, int filed)
        {
            // Reads a full timestamp field; a missing field gives DateTime.MinValue.
            return message.IsSetField(filed) ? message.GetDateTime(filed) : DateTime.MinValue;
        }

        #endregion
    }
}
