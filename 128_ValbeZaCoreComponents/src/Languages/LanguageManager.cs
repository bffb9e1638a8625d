using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.CoreComponents.Properties;
using ValbeZa.Helper;
using ValbeZa.Plugins;
#if UNRESOLVED_API // the settings store model (Settings, SettingsManager, TreeText) stands nowhere
using ValbeZa.Settings;
using ValbeZa.Settings.Clean.DatabaseHelper;
using ValbeZa.UserSettings.Constants;
#endif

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

        private ILog Log { get { return Core == null ? null : Core.Log; } }

        public override void Load()
        {
#if UNRESOLVED_API // the settings store model (Settings, SettingsManager, TreeText) stands nowhere
            Settings = new Settings(TreeText.Application, TreeText.Contents);

            SettingsManager.RegisterStore(this, Settings);
#else
            // The language is kept in the core's settings (CurrentCulture, CurrentLanguage).
            _languages = SupportedCustomerLanguages.Select(l => new Language { Culture = l.Code, Name = l.DisplayName }).ToList();
#endif

            // Queued, so the menu is added once the main window runs its message loop.
            var context = SynchronizationContext.Current;
            if (context != null)
                context.Post(_ => Enhance(), null);
            // Runs synchronously on the UI thread, while Enhance is only queued.
            SelectLanguage(GetSavedCulture());

            Log?.Debug("Load Language Plugin");
        }

        /// <summary>
        /// The culture saved in the settings; the current UI culture when none is saved, English when that one's
        /// language is not offered (the invariant culture of a machine without a language).
        /// </summary>
        private CultureInfo GetSavedCulture()
        {
            var name = Core == null || Core.Settings == null ? null : (Core.Settings.CurrentCulture ?? Core.Settings.CurrentLanguage);
            if (string.IsNullOrEmpty(name))
                name = SupportedCustomerLanguages.Any(l => l.Code == CultureInfo.CurrentUICulture.TwoLetterISOLanguageName) ? CultureInfo.CurrentUICulture.Name : EnglishLanguage.Code;
            return CultureInfo.GetCultureInfo(name);
        }

        /// <summary>
        /// Adds the languages menu to the main window's menu.
        /// </summary>
        private void Enhance()
        {
            var form = Core == null || Core.GuiManager == null ? null : Core.GuiManager.MainWindow;
            if (form == null || form.MainMenuStrip == null)
                return;

            var item = new ToolStripMenuItem(Resources.Str_Languages) { ToolTipText = Resources.Str_Languages_descr };
            UpdateToolbarItem(item);
            form.MainMenuStrip.Items.Add(item);
        }

        private void UpdateToolbarItem(ToolStripMenuItem item)
        {
            foreach (var l in _languages)
            {
                // Cultures are matched on the two-letter code, so a regional variant of the
                // current language shows as the disabled, current item.
                if (l.GetCultureInfo().TwoLetterISOLanguageName != CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    var tsm = (ToolStripMenuItem)item.DropDownItems.Add(l.Name, null, (s, e) => LanguageMenuItemClick(s));
                    tsm.Tag = l.GetCultureInfo();
                }
                else
                {
                    var tsm = (ToolStripMenuItem)item.DropDownItems.Add(l.Name);
                    tsm.Enabled = false;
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
                Log?.Debug("Current Culture (Bevore): " + @Thread.CurrentThread.CurrentCulture);

                // The settings are set before the thread culture, so if a later step throws, they
                // already name the new culture while the thread and resources keep the old one.
                Core.Settings.CurrentCulture = cultureInfo.Name;
                Core.Settings.CurrentLanguage = cultureInfo.TwoLetterISOLanguageName;

                Thread.CurrentThread.CurrentUICulture = cultureInfo;
                // The program's UI culture: also for what runs later under a context captured before this.
                CultureInfo.DefaultThreadCurrentUICulture = cultureInfo;
                // Resource lookups use this culture rather than the thread culture, so it must
                // follow the thread's UI culture or strings stay in the old language.
                Resources.Culture = cultureInfo;

#if UNRESOLVED_API // a second resource class Resources.Resource stands nowhere
                Resources.Resource.Culture = cultureInfo;
#endif

                Log?.Debug("Current Culture (After): " + @Thread.CurrentThread.CurrentCulture);
                Log?.Debug("Current Language: " + Core.Settings.CurrentCulture);
            }
            catch (Exception e)
            {
                Log?.InfoException(Name, "SelectLanguage: " + e.Message, e);
            }
        }
    }
}
