/*
 * A Newtonsoft converter that accepts every type, writes nothing when serializing, and returns
 * null when reading, whatever the JSON holds.
 */
using System;
using Newtonsoft.Json;
namespace JsonConverters{
internal class PassthroughJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return true;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return null;
        }
    }
}
