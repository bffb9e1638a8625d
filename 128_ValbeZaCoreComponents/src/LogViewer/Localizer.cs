using ValbeZa.CoreComponents.Properties;

namespace ValbeZa.CoreComponents.LogViewer
{
    /// <summary>
    /// Texts of this part in the user interface's culture.
    /// </summary>
    internal static class Localizer
    {
        public static string GetStringByCulture(string name)
        {
            return Resources.ResourceManager.GetString(name, Resources.Culture) ?? name;
        }

        /// <summary>
        /// The text named group_name.
        /// </summary>
        public static string GetString(string group, string name)
        {
            return GetStringByCulture(group + "_" + name);
        }
    }
}
