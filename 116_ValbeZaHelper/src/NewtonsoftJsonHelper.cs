using Newtonsoft.Json;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Reads JSON text with Newtonsoft.Json's default settings.
    /// </summary>
    public static class NewtonsoftJsonHelper
    {
        public static T DeserializeObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
