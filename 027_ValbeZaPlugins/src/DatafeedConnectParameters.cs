/*
 * Connection parameters stored as an object-keyed dictionary, with typed getters that fall back to
 * a default instead of throwing. A key that is missing, holds null, or holds an unconvertible
 * value gives the default. Get converts other types with Convert.ChangeType. The GetAs* helpers
 * instead parse the value's ToString text. Two instances are equal when they hold the same keys
 * with equal values; IsValid takes no part in that.
 */
using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public partial class DatafeedConnectParameters : Dictionary<object, object>, IEquatable<DatafeedConnectParameters>
    {
        public const string IsActiveDatafeedProviderKey = "IsActiveDataFeedProvider";
        public const string IsActiveBrokerKey = "IsActiveBroker";
        public const string DatafeedInstrumentTypesKey = "DatafeedInstrumentTypes";
        public const string DatafeedExchanges = "DatafeedExchanges";
        /// <summary>
        /// Bool to indicate broker if the Datafeed is expected to provide Markets (as opposed to Instruments)
        /// </summary>
        public const string DatafeedIsMarketsOnly = "DatafeedIsMarketsOnly";
        /// <summary>
        /// string name of the Broker to be used a Master Datafeed Provider
        /// </summary>
        public const string MasterBroker = "MasterBroker";

        /// <summary>Whether the panel that built these parameters found them valid.</summary>
        public bool IsValid { get; set; } = true;

        /// <summary>The parameters themselves, for collection initializers that name them.</summary>
        public DatafeedConnectParameters Params => this;

        private static readonly string[] _readOnlyKeys =
        {
            IsActiveDatafeedProviderKey,
            IsActiveBrokerKey,
            DatafeedInstrumentTypesKey
        };

        /// <summary>
        /// Matches the signature of bool.TryParse, int.TryParse and the like, so GetAs can take
        /// those method groups directly.
        /// </summary>
        private delegate bool TryParse<T>(string s, out T value);

        public T Get<T>(object key)
        {
            return Get(key, default(T));
        }
        
        /// <summary>
        /// A value already of type T is cast directly; otherwise it is converted with the invariant
        /// culture. For example, a stored string "1.5" read as double gives 1.5 on any machine, and
        /// a stored int 5 read as long gives 5L. Any conversion exception, such as "abc" read as
        /// double, gives defaultValue.
        /// </summary>
        public T Get<T>(object key, T defaultValue)
        {
            object value;
            if (!TryGetValue(key, out value) || value == null)
                return defaultValue;

            if (value is T)
                return (T)value;

            try
            {
                return (T)Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Returns null both when the key is missing and when it holds null, so callers cannot tell
        /// the two apart.
        /// </summary>
        public string GetAsString(object key)
        {
            object value;
            return TryGetValue(key, out value) ? value?.ToString() : null;
        }

        public bool GetAsBool(object key)
        {
            return GetAsBool(key, default(bool));
        }

        public bool GetAsBool(object key, bool defValue)
        {
            return GetAs<bool>(key, defValue, bool.TryParse);
        }

        public short GetAsInt16(object key)
        {
            return GetAs<short>(key, default(short), short.TryParse);
        }
        
        public int GetAsInt32(object key)
        {
            return GetAsInt32(key, default(int));
        }

        public int GetAsInt32(object key, int defValue)
        {
            return GetAs<int>(key, defValue, int.TryParse);
        }

        public long GetAsInt64(object key)
        {
            return GetAs<long>(key, default(long), long.TryParse);
        }


        /// <summary>
        /// Unlike Get, this parses the value's text with the given parser. A stored long 5 read by
        /// GetAsInt32 becomes "5" and then 5, and 3000000000 fails to parse and gives the default.
        /// A stored int 1 read by GetAsBool becomes "1", which bool.TryParse rejects.
        /// </summary>
        private T GetAs<T>(object key, T defaultValue, TryParse<T> parser)
        {
            object value;
            if (!TryGetValue(key, out value) || value == null)
                return defaultValue;

            if (value is T)
                return (T)value;

            T parsed;
            return parser(value.ToString(), out parsed) ? parsed : defaultValue;
        }
        
        public bool Equals(DatafeedConnectParameters other)
        {
            // With equal counts and unique dictionary keys, finding every key of this in other
            // proves the key sets are identical. The two-argument Equals below is object.Equals,
            // which handles nulls and uses each value's own Equals.
            if (other == null || other.Count != Count)
                return false;

            foreach (var pair in this)
            {
                object value;
                if (!other.TryGetValue(pair.Key, out value) || !Equals(pair.Value, value))
                    return false;
            }

            return true;
        }
    }
}
