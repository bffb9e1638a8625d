/*
 * Represents one exchange holiday as read by Json.NET: when it starts, its name, and the exchange
 * it applies to, each taken from the key in its JsonProperty attribute. The exchange is a nested
 * Exchange object built in the same pass, so reading its country or names goes through
 * Holiday.Exchange.
 */
#pragma warning disable 1591

namespace HolidayData
{
    internal sealed class Holiday
    {
        #region Fields, Constants

        /// <summary>
        /// Only a start is stored, with no end or length. The value is nullable, so a missing or
        /// null start stays null.
        /// </summary>
        private System.Nullable<System.DateTimeOffset> holidayStart;
        private string holidayName;
        /// <summary>
        /// Null when the reply has no exchange key, so reading its fields needs a null check or a
        /// null-conditional access.
        /// </summary>
        private ExchangeInfo.Exchange exchange;

        #endregion

        #region Properties

        [Newtonsoft.Json.JsonProperty("holiday_start")]
        public System.Nullable<System.DateTimeOffset> HolidayStart
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return holidayStart;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                holidayStart = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("holiday_name")]
        public string HolidayName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return holidayName;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                holidayName = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("exchange")]
        public ExchangeInfo.Exchange Exchange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return exchange;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                exchange = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Json.NET creates each element of the holidays list through this public constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Holiday()
        {
        }

        #endregion
    }
}
