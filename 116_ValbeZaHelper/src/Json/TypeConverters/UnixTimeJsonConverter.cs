/*
 * Acts as a custom Json.NET converter. CanConvert returns true for any type, so a serializer that
 * lists it in its Converters collection routes every value through it.
 */
using System;
using Newtonsoft.Json;

namespace ValbeZa.Helper.Json.TypeConverters
{
    public class UnixTimeJsonConverter : JsonConverter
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
