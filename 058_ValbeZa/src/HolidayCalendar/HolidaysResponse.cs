/*
 * Holds one page of a market-holiday reply, namely the list of holidays and the cursor for the
 * next page, which Json.NET fills from the holidays and next_page_cursor keys.
 */
#pragma warning disable 1591

namespace HolidayCalendar
{
    using System.Collections.Generic;


    internal sealed class HolidaysResponse
    {
        #region Fields, Constants

        /// <summary>
        /// Null, not empty, when the reply lacks the holidays key, so a caller that loops over it
        /// has to check first.
        /// </summary>
        private System.Collections.Generic.List<HolidayData.Holiday> holidays;
        /// <summary>
        /// Kept as opaque text; this class does not request the next page itself.
        /// </summary>
        private string nextPageCursor;

        #endregion

        #region Properties

        [Newtonsoft.Json.JsonProperty("holidays")]
        public System.Collections.Generic.List<HolidayData.Holiday> Holidays
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return holidays;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                holidays = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("next_page_cursor")]
        public string NextPageCursor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return nextPageCursor;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                nextPageCursor = value;
            }
        }

        #endregion

        #region Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HolidaysResponse()
        {
        }

        #endregion
    }
}
