using System.Globalization;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Texts of the plug-in API in the user's language: a text is looked up by its key in the
    /// API's resources for the current UI culture, and falls back to the English text given.
    /// </summary>
    public static partial class LanguageManager
    {
        public static string TranslateExt(string key, string text)
        {
            string translated = Properties.Resources.ResourceManager.GetString(key, CultureInfo.CurrentUICulture);
            return string.IsNullOrEmpty(translated) ? text : translated;
        }
    }
}
