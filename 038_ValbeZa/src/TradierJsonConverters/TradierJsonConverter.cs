using System;
using Newtonsoft.Json;

namespace TradierJsonConverters
{
    /// <summary>
    /// Ensure that null fields are replaced with empty strings
    /// https://stackoverflow.com/questions/12246221/allowing-json-net-to-deserialize-a-null-element-into-an-empty-string
    /// </summary>
    class TradierJsonConverter<T> : JsonConverter
    {
        /// <summary>
        /// Applies to every target type, so with this converter registered, each value is read
        /// through ReadAsString.
        /// </summary>
        public override bool CanConvert(Type type)
        {
            return true;
        }
        /// <summary>
        /// ReadAsString moves the reader forward one token before reading, so the value comes from
        /// the token after the current one.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type type, object existingValue, JsonSerializer serializer)
        {
            var serialized = reader.ReadAsString() as string;
            // JSON null becomes an empty string, so string properties are never left null.
            if (serialized == null)
                return String.Empty;

            return serialized.ToString();
        }
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue((string)value);
        }
    }
}
