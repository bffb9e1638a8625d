/*
 * Holds two Json.NET settings objects for the object and string extension methods below. Both use
 * TypeNameHandling.Auto, which writes a type name only where a value's runtime type differs from
 * its declared type. One of them also writes property names in camel case.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace ValbeZa.Helper.Json
{
    public static class JsonExt
    {
        private static readonly JsonSerializerSettings camelCaseSettings = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            TypeNameHandling = TypeNameHandling.Auto
        };

        private static readonly JsonSerializerSettings defaultSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto
        };

        public static string ToJson(this object @object, bool formatted = false, bool useCamelCase = false)
        {
            return null;
        }

        public static T FromJson<T>(this string json, bool useCamelCase = false)
        {
            return default(T);
        }

        public static JObject FromJson(this string json)
        {
            return null;
        }
    }
}
