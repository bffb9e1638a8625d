using System;
using Newtonsoft.Json;

namespace ValbeZa.RalvoZa.Helper
{
    /// <summary>
    /// Reads a flag the service writes as true/false, 0/1 or their strings.
    /// </summary>
    internal class BooleanConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(bool) || objectType == typeof(bool?);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return objectType == typeof(bool?) ? (object)null : false;
            var text = Convert.ToString(reader.Value, System.Globalization.CultureInfo.InvariantCulture)?.Trim();
            return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => writer.WriteValue(value);
    }
}
