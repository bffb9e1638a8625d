using System;
using System.ComponentModel;
using System.Configuration;
using System.Threading.Tasks;

namespace ValbeZa.UserSettings
{
    /// <summary>
    /// The program's settings by category, section and key: appSettings "{section}.{key}" of the
    /// program's configuration file (e.g. FinViz.CacheDurationInMinutes), else the default given.
    /// </summary>
    internal static class SettingsUtil
    {
        public static T GetValue<T>(SettingCategory category, string section, string key, T defaultValue)
        {
            var text = ConfigurationManager.AppSettings[section + "." + key];
            return string.IsNullOrEmpty(text) ? defaultValue : (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text);
        }

        public static Task<T> GetValueAsync<T>(SettingCategory category, string section, string key, T defaultValue)
            => Task.FromResult(GetValue(category, section, key, defaultValue));
    }

    internal enum SettingCategory
    {
        Misc
    }
}
