/*
 * Records one timed occurrence of an economic event: the event_id it belongs to, its time as a
 * DateTimeOffset, the actual, forecast and previous figures, and their unit. Json.NET fills it
 * through the empty constructor and the JsonProperty key on each property. The time and the three
 * figures are nullable, so a figure that is missing or null in the reply stays null instead of
 * reading as zero. The unit is kept as separate text.
 */
#pragma warning disable 1591

namespace EventOccurrences
{
    internal sealed class EventOccurrence
    {
        #region Fields, Constants

        /// <summary>
        /// This is not nullable, so a missing key leaves 0.
        /// </summary>
        private int eventId;
        /// <summary>
        /// DateTimeOffset keeps the offset given in the reply, so the same instant sent from two
        /// time zones compares equal but prints with different offsets.
        /// </summary>
        private System.Nullable<System.DateTimeOffset> occurrenceTime;
        /// <summary>
        /// A decimal keeps figures such as 0.1 exact where a double would round them; null means
        /// the reply gave no value.
        /// </summary>
        private decimal? actual;
        /// <summary>
        /// Null on its own when only the forecast is absent; the three figures are independent of
        /// one another.
        /// </summary>
        private decimal? forecast;
        private decimal? previous;
        /// <summary>
        /// Not applied to the figures here; they are stored as bare numbers, and the unit text is
        /// left for the caller to show.
        /// </summary>
        private string unit;

        #endregion

        #region Properties

        [Newtonsoft.Json.JsonProperty("event_id")]
        public int EventId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return eventId;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                eventId = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("occurrence_time")]
        public System.Nullable<System.DateTimeOffset> OccurrenceTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return occurrenceTime;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                occurrenceTime = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("actual")]
        public decimal? Actual
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return actual;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                actual = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("forecast")]
        public decimal? Forecast
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return forecast;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                forecast = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("previous")]
        public decimal? Previous
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return previous;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                previous = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("unit")]
        public string Unit
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return unit;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                unit = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Json.NET uses this public constructor to create each element of the occurrences list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EventOccurrence()
        {
        }

        #endregion
    }
}
