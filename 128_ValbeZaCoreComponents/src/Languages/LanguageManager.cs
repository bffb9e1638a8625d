using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.CoreComponents.Properties;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Settings;

namespace ValbeZa.CoreComponents.Languages
{
    /// <summary>
    /// Manager is responsible for changing the languages provided in AT UI.
    /// </summary>
    public sealed class LanguageManager : PluginBaseImpl, ILanguageManager
    {
        internal static readonly Guid PluginId = new Guid("15A1C6A3-0BE1-48e3-A4D9-A69F19853344");

        private static readonly string[] ProgramDirectories = new string[]
        {
            "Instruments", "Patterns", "TA", "__PSLBuildData", "LogDatabase", "stunnel", "JForex", "Utils", "Tools", "logs"
        };

        private static readonly LanguageDesc EnglishLanguage = new LanguageDesc() { Code = LanguagesHelper.En, Name = "English", DisplayName = Resources.Str_LanguageManager_SupportedCustomerLanguages_English };

        private static readonly LanguageDesc GermanLanguage = new LanguageDesc() { Code = LanguagesHelper.De, Name = "German", DisplayName = Resources.Str_LanguageManager_SupportedCustomerLanguages_Deutsch };

        public override Guid Id { get { return PluginId; } }

        public override string Name { get { return Resources.Str_Languages; } }

        public override string Description { get { return Resources.Str_Languages_descr; } }

        public override void Load()
        {
            Settings = new Settings(TreeText.Application, TreeText.Contents);

            SettingsManager.RegisterStore(this, Settings);

            Globals.AsyncInvokeOnUiThread(Enhance);
            // Runs synchronously on the UI thread, while Enhance is only queued.
            Globals.InvokeOnUiThread(SelectLanguage);

            Log.Debug("Load Language Plugin");
        }

        private void UpdateToolbarItem(IToolbarItem item)
        {
            foreach (var l in _languages)
            {
                // Cultures are matched on the two-letter code, so a regional variant of the
                // current language shows as the disabled, current item.
                if (l.GetCultureInfo().TwoLetterISOLanguageName != CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    var tsm = item.AddMenuItem(l.DisplayName, LanguageMenuItemClick);
                    tsm.Tag = l.GetCultureInfo();
                }
                else
                {
                    var tsm = item.AddDisabledMenuItem(l.DisplayName);
                    tsm.Tag = l.GetCultureInfo();
                }
            }
        }

        private void ClientMainWnd_LocationChanged(IToolbarItem item, ref bool handled)
        {

        }

        /// <summary>
        /// Returns only the first two characters of the culture name, upper-cased: "de-DE" gives
        /// "DE".
        /// </summary>
        public string CurrentCulture=> CultureInfo.CurrentUICulture.Name.Substring(0, 2).ToUpper();

        /// <summary>
        /// A new array is built on every read; only English and German are offered.
        /// </summary>
        public IEnumerable<LanguageDesc> SupportedCustomerLanguages => new LanguageDesc[]
        {
            EnglishLanguage,
            GermanLanguage,
        };

        public CultureInfo CurrentUICulture => CultureInfo.CurrentUICulture;

        private List<Language> _languages;

        private CultureInfo _selectedCulture;

        private void LanguageMenuItemClick(object sender)
        {
            var tsmi = (sender as ToolStripMenuItem);
            // The Tag holds the CultureInfo stored when the menu was built; a missing tag gives
            // null here.
            var culture=(tsmi.Tag as CultureInfo);

            SelectLanguage(culture);
        }

        public void SelectLanguage(CultureInfo cultureInfo)
        {
            try
            {
                // The log reads the thread's CurrentCulture, but only CurrentUICulture is changed
                // below, so the "Before" and "After" lines show the same value.
                Log.Debug("Current Culture (Bevore): " + @Thread.CurrentThread.CurrentCulture);

                // The flag and the global name are set before the thread culture, so if a later
                // step throws, they already name the new culture while the thread and resources
                // keep the old one.
                HelperFunctions.UICultureSet = true;
                Globals.CurrentUICulture = cultureInfo.Name;

                Thread.CurrentThread.CurrentUICulture = cultureInfo;
                // Resource lookups use this culture rather than the thread culture, so it must
                // follow the thread's UI culture or strings stay in the old language.
                Resources.Culture = cultureInfo;

                Resources.Resource.Culture = cultureInfo;

                Log.Debug("Current Culture (After): " + @Thread.CurrentThread.CurrentCulture);
                Log.Debug("Current Language: " + Globals.CurrentUICulture);
            }
            catch (Exception e)
            {
                Log.Error("SelectLanguage: " + e.Message, e);
            }
        }
    }
}
