/*
 * Holds one deserialized page of an economic-calendar reply: a list of event descriptions, a list
 * of timed occurrences with their figures, and a cursor for the next page. Json.NET creates it
 * through the empty constructor and fills each property from the snake_case key named in its
 * JsonProperty attribute. The two lists are filled independently, and the only thing linking their
 * entries here is that both carry an event_id. Warning 1591, which reports public members without
 * XML documentation, is turned off for this file.
 */
#pragma warning disable 1591

namespace CalendarEvents
{
    using System.Collections.Generic;


    internal sealed class EventsResponse
    {
        #region Fields, Constants

        /// <summary>
        /// Stays null, not empty, when the reply has no events key, so a caller that loops over it
        /// must check first.
        /// </summary>
        private System.Collections.Generic.List<EventData.EconomicEvent> events;
        /// <summary>
        /// Same rule as the events list: null when the key is missing, and nothing here checks that
        /// each occurrence has a matching event.
        /// </summary>
        private System.Collections.Generic.List<EventOccurrences.EventOccurrence> occurrences;
        /// <summary>
        /// Kept as opaque text and never parsed here; it stays null when the key is missing.
        /// </summary>
        private string nextPageCursor;

        #endregion

        #region Properties

        [Newtonsoft.Json.JsonProperty("events")]
        public System.Collections.Generic.List<EventData.EconomicEvent> Events
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return events;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                events = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("occurrences")]
        public System.Collections.Generic.List<EventOccurrences.EventOccurrence> Occurrences
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return occurrences;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                occurrences = value;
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

        /// <summary>
        /// Json.NET needs this public parameterless constructor to create the object before it sets
        /// the properties.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EventsResponse()
        {
        }

        #endregion
    }
}
