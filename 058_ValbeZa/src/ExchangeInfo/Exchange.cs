/*
 * Carries the country and the long and short names of an exchange, each read by Json.NET from the
 * key given in its JsonProperty attribute. Holiday refers to it through its exchange property, so
 * an Exchange is built as a nested object while a holiday is read.
 */
#pragma warning disable 1591

namespace ExchangeInfo
{
    internal sealed class Exchange
    {
        #region Fields, Constants

        /// <summary>
        /// Plain text as received; nothing here checks it or normalizes it.
        /// </summary>
        private string country;
        private string longName;
        private string shortName;

        #endregion

        #region Properties

        [Newtonsoft.Json.JsonProperty("country")]
        public string Country
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return country;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                country = value;
            }
        }

        /// <summary>
        /// The long and short names may each be null on their own, and nothing here picks one over
        /// the other.
        /// </summary>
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
        /// Json.NET needs this public constructor to create the nested exchange value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Exchange()
        {
        }

        #endregion
    }
}
