using System;
using System.Globalization;

namespace ValbeZa.QUAREVIA.Converters {
    /// <summary>
    /// The gateway's times are milliseconds from the base time its logon result gives, its prices
    /// integers in units of the contract's correct price scale.
    /// </summary>
    internal partial class QUAREVIAConverter {
        public static void SetBaseTime(String value) {
            baseTime = DateTime.SpecifyKind(DateTime.ParseExact(value, "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture), DateTimeKind.Utc);
        }

        public static DateTime ToDateTime(Int64 utcTime) {
            return baseTime.AddMilliseconds(utcTime);
        }

        public static Int64 ToUtcTime(DateTime time) {
            return (Int64)(time.ToUniversalTime() - baseTime).TotalMilliseconds;
        }

        public static Double ToPrice(Int32 price, WebAPI_1.ContractMetadata metadata) {
            return Math.Round(price * metadata.correct_price_scale, 10);
        }
    }
}
