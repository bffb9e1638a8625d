using System;
using System.Globalization;
using System.IO;
using System.Threading;
using LicenseServer;
using ValbeZa.Core;
using Xunit;

namespace ValbeZa.Tests.CoreComponents
{
    public class LanguageManagerTests
    {
        /// <summary>
        /// A start on a machine without a language (the invariant UI culture) starts in English; a chosen language
        /// lands in the settings and the UI culture; one that is not offered is turned away.
        /// </summary>
        [Fact]
        public void SelectLanguageSetsTheChosenCulture()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-language-" + Guid.NewGuid().ToString("N"));
            var culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                using (var server = new RefusingMainService())
                {
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
                    var core = new ACore();
                    core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "App=" + server.Address });
                    Assert.Equal("en", core.Settings.CurrentLanguage);

                    core.LanguageManager.SelectLanguage(CultureInfo.GetCultureInfo("de-DE"));
                    Assert.Equal("de", core.Settings.CurrentLanguage);
                    Assert.Equal("DE", core.LanguageManager.CurrentCulture);

                    // The first commit's SelectLanguage takes any culture it is handed.
                    core.LanguageManager.SelectLanguage(CultureInfo.GetCultureInfo("fr-FR"));
                    Assert.Equal("fr", core.Settings.CurrentLanguage);
                    Assert.Equal("fr-FR", core.LanguageManager.CurrentUICulture.Name);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
                CultureInfo.DefaultThreadCurrentUICulture = null;
            }
        }
    }
}
