/*
 * Describes one economic-calendar event as Json.NET reads it: a numeric event_id plus text fields
 * for currency, importance, a translated title and long and short names. Json.NET creates it with
 * the empty constructor and then assigns each property from the key named in its JsonProperty
 * attribute. A key missing from the JSON leaves its field at the default value. Every member is a
 * plain get and set pair, and the class holds no logic of its own.
 */
#pragma warning disable 1591

namespace EventData
{
    internal sealed class EconomicEvent
    {
        #region Fields, Constants

        /// <summary>
        /// This is an int, not a nullable int, so a reply without event_id leaves it at 0, which
        /// cannot be told apart from a real id of 0.
        /// </summary>
        private int eventId;
        private string currency;
        /// <summary>
        /// Kept as the raw text from the reply; nothing here maps it to a level or checks its
        /// value.
        /// </summary>
        private string importance;
        /// <summary>
        /// Stored exactly as received; nothing here falls back to either name when it is null.
        /// </summary>
        private string eventTranslated;
        /// <summary>
        /// The long and short names are stored independently, and either one may be null without
        /// the other.
        /// </summary>
        private string longName;
        private string shortName;

        #endregion

        #region Properties

        [Newtonsoft.Json.JsonProperty("event_id")]
        public int EventId
        {
            // NoInlining stops the JIT from inlining this accessor, so every get and set stays a
            // separate method call; every accessor and constructor in these types carries the same
            // attribute.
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

        [Newtonsoft.Json.JsonProperty("currency")]
        public string Currency
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return currency;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                currency = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("importance")]
        public string Importance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return importance;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                importance = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("event_translated")]
        public string EventTranslated
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return eventTranslated;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                eventTranslated = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("long_name")]
        public string LongName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return longName;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                longName = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("short_name")]
        public string ShortName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return shortName;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                shortName = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The public parameterless constructor lets Json.NET create the object before it assigns
        /// any property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EconomicEvent()
        {
        }

        #endregion
    }
}
