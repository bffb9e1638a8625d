using Newtonsoft.Json;
using ValbeZa.Plugins;
using System.Threading.Tasks;

namespace ValbeZa.ZendaRia.ChoopChat
{
    /// <summary>
    /// Reads the meeting page's JSON arguments: null (no value) when the text is missing or isn't of the type.
    /// </summary>
    internal static class JsonStructExtensions
    {
        public static T? TryDeserializeObject<T>(this string data) where T : struct
        {
            try
            {
                return data == null ? null : JsonConvert.DeserializeObject<T?>(data);
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }

    internal static class JsonClassExtensions
    {
        public static T TryDeserializeObject<T>(this string data) where T : class
        {
            try
            {
                return data == null ? null : JsonConvert.DeserializeObject<T>(data);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        /// <summary>
        /// Runs a script in the page without waiting for its result.
        /// </summary>
        public static Task<string> ExecuteScriptAsync(this IBrowserComponent browser, string script)
        {
            return browser.EvaluateJsAsync(script);
        }
    }
}
