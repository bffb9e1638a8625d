/*
 * Language helpers keyed on the codes de, en and ru. As shown, GetCultureCode and GetLanguageCode
 * return null, and each Is check returns true for any core, null included.
 */
using ValbeZa.Plugins;
using System.Windows.Forms;

namespace ValbeZa.Helper
{
    public static class LanguagesHelper
    {
        /// <summary>
        /// static readonly rather than const, so other assemblies read these codes at run time
        /// instead of compiling the values in.
        /// </summary>
        public static readonly string De = "de";
        public static readonly string En = "en";
        public static readonly string Ru = "ru";

        public static string GetCultureCode(ICore core, string defaultCode = "en")
        {
            return null;
        }

        public static bool IsGerman(ICore core)
        {
            return true;
        }

        public static bool IsRussian(ICore core)
        {
            return true;
        }

        public static bool IsEnglish(ICore core)
        {
            return true;
        }

        public static string GetLanguageCode(string lang)
        {
            return null;
        }
    }
}
