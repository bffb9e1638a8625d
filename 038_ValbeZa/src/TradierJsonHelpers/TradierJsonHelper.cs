/*
 * Reads Tradier JSON replies into typed objects through Json.NET. Each call builds a fresh
 * settings object that registers the string converter and skips null JSON values. JSON members
 * with no matching property raise an error.
 */
using ValbeZa.Tradier.Commands;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Collections.Generic;
using TradierJsonConverters;

namespace TradierJsonHelpers
{
    internal static class TradierJsonHelper
    {
        public static JsonSerializerSettings CreateSerializerSettings()
        {
            return new JsonSerializerSettings()
            {
                Converters = new List<JsonConverter>() {new TradierJsonConverter<string>()},
                NullValueHandling = NullValueHandling.Ignore,
                MissingMemberHandling = MissingMemberHandling.Error,
            };
        }

        public static T Deserialize<T>(string json)
        {

            // The settings come from CreateSerializerSettings, so each deserialization gets its
            // own converter instance.
            return JsonConvert.DeserializeObject<T>(json, CreateSerializerSettings());
        }

        public static T DeserializeWithFallback<T>(string json, T into)
        {
            return JsonConvert.DeserializeObject<T>(json, CreateSerializerSettings());
        }
    }
}
