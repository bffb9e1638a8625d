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
        /// Applies to string target types only.
        /// </summary>
        public override bool CanConvert(Type type)
        {
            return type == typeof(string);
        }
        /// <summary>
        /// The value is taken from the reader's current token.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type type, object existingValue, JsonSerializer serializer)
        {
            var serialized = reader.Value == null ? null : reader.Value.ToString();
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
