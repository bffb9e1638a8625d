using System;
using System.Drawing;
using System.IO;
using System.Linq;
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
    }
}
