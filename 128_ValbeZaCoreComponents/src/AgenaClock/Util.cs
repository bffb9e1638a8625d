using ValbeZa.CoreComponents.Properties;

namespace ValbeZa.CoreComponents.AgenaClock
{
    internal static class Util
    {
        /// <summary>
        /// The resource string of the key without its menu accelerators; the key itself when there is none.
        /// </summary>
        public static string CleanResString(string key)
        {
            return Resources.ResourceManager.GetString(key, Resources.Culture)?.Replace("&", "") ?? key;
        }
    }
}
