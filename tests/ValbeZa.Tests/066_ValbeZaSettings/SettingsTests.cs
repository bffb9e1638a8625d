using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using ValbeZa.Plugins;
using ValbeZa.Tests.ValbeZaExe;
using Xunit;

namespace ValbeZa.Tests.Settings
{
    public class SettingsTests
    {
        private static ValbeZa.Settings.Settings Create(string root)
        {
            return new ValbeZa.Settings.Settings
            {
                UserDirectory = Path.Combine(root, "User"),
                DataDirectory = Path.Combine(root, "Data")
            };
        }

        [Fact]
        public void SavedSettingsAreReadBack()
        {
            var root = Path.Combine(Path.GetTempPath(), "ValbeZaSettingsTest_" + Guid.NewGuid().ToString("N"));

            var settings = Create(root);
            settings.MailServer = "smtp.example";
            settings.MailPort = 587;
            settings.GuiSkin = "DarkSkin";
            settings.CurrentLanguage = "de";
            settings.Datafeeds2Restore = new[] { 3, 7 };
            settings.Level2Colors = new[] { Color.Red, Color.Blue };
            settings.SetLastSelectedTemplate("Chart", "Default");
            settings.Dictionary["Key"] = "Value";
            settings.Save();

            var read = Create(root);
            read.Load();

            Assert.Equal("smtp.example", read.MailServer);
            Assert.Equal(587, read.MailPort);
            Assert.Equal("DarkSkin", read.GuiSkin);
            Assert.Equal("de", read.CurrentLanguage);
            Assert.Equal(new[] { 3, 7 }, read.Datafeeds2Restore.ToArray());
            Assert.Equal(new[] { Color.Red.ToArgb(), Color.Blue.ToArgb() }, read.Level2Colors.Select(c => c.ToArgb()).ToArray());
            Assert.Equal("Default", read.LastSelectedTemplate("Chart"));
            Assert.Equal("Value", read.Dictionary["Key"]);
        }

        /// <summary>
        /// What the program sets in its settings (here a zone the clock adds) is written when the program closes
        /// and read back at the next start.
        /// </summary>
        [Fact]
        public void SettingsAreWrittenWhenTheProgramCloses()
        {
            var root = Path.Combine(Path.GetTempPath(), "ValbeZaSettingsTest_" + Guid.NewGuid().ToString("N"));
            Exception error = null;
            var thread = new Thread(() => { try { StartTests.Start(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" }, window =>
                ValbeZa.Core.Core.Instance.Settings.PluginProperties.AgenaTimeZone.Collection.Add(new AlroniaTimeZone { Id = "Asia/Tokyo", DisplayName = "Tokyo" })); }
                catch (Exception e) { error = e; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the start did not finish");
            Assert.Null(error);

            var read = Create(root);
            read.Load();
            Assert.Contains(read.AlroniaClockSettings.TimeZones, zone => zone.Id == "Asia/Tokyo" && zone.DisplayName == "Tokyo");
        }
    }
}
