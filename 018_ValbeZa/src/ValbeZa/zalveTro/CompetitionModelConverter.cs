using System;
using System.Globalization;
using Newtonsoft.Json;

namespace ValbeZa.zalveTro
{
    /// <summary>
    /// Reads the whole numbers of the shop's replies that the server sends as strings ("12") or leaves
    /// empty ("" gives null, or 0 where the model has no null).
    /// </summary>
    public sealed class CompetitionModelConverter : JsonConverter
    {
        public override bool CanWrite
        {
            get { return false; }
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(int) || objectType == typeof(int?);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null || (reader.TokenType == JsonToken.String && String.IsNullOrEmpty((string)reader.Value)))
                return objectType == typeof(int) ? (object)0 : null;

            return Convert.ToInt32(reader.Value, CultureInfo.InvariantCulture);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
