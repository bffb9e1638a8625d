/*
 * Converts byte arrays to and from JSON number arrays. ReadJson accepts either a plain array or a
 * string holding a JSON array of numeric strings, and adds each decoded array to the list from
 * GetChunks when that list exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ByteArrayConverters
{
    internal class ByteArrayJsonConverter : JsonConverter<byte[]>
    {
        private readonly int _length;
        private readonly List<byte[]> _chunks;

        public ByteArrayJsonConverter(int length)
        {
        }

        public List<byte[]> GetChunks()
        {
            return this._chunks;
        }

        public override byte[] ReadJson(
          JsonReader reader,
          Type objectType,
          byte[] existingValue,
          bool hasExistingValue,
          JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            JArray jarray;
            if (reader.TokenType == JsonToken.StartArray)
                jarray = JArray.Load(reader);
            else
                jarray = JArray.FromObject(JArray.Parse(Convert.ToString(reader.Value)).Select(token => (string)token).Select(int.Parse).ToArray());

            List<byte[]> chunks = this.GetChunks();
            // Recording is skipped when no list is held.
            if (chunks != null)
                chunks.Add(jarray.Values<byte>().ToArray());

            byte[] array = new byte[jarray.Count];
            for (int index = 0; index < jarray.Count; index++)
                array[index] = (byte)jarray[index];
            return array;
        }

        public override void WriteJson(JsonWriter writer, byte[] value, JsonSerializer serializer)
        {
            // Writing bytes as ints gives a number array like [1,255] rather than Json.NET's
            // default base64 string.
            JToken.FromObject(value.Select(c => (int)c).ToArray()).WriteTo(writer);
        }
    }
}
