using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ValbeZa.Core;
using ValbeZa.ZendaRia.Controls.Settings;
using Xunit;

namespace ValbeZa.Tests.ZendaRia
{
    public class ZendaRiaSettingsTests
    {
        /// <summary>
        /// The settings page that Trader's Yard > Settings opens: a box that depends on another is disabled while that one
        /// is off, OK saves the boxes into the plug-in's settings (a new page shows them) and the notification choices into
        /// the preferences.
        /// </summary>
        [Fact]
        public void SettingsPageSavesItsChoices()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-zendaria-" + Guid.NewGuid().ToString("N"));
            using (var server = new ZendaRiaServer.ZendaRiaServer())
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "ZendaRia=" + server.Address });
                var page = new CtlZendaRiaSettings(core.ZendaRiaManager);
                try
                {
                    var restoreLayout = Field<CheckBox>(page, "cbRestoreLayout");
                    restoreLayout.Checked = true;
                    Assert.True(Field<CheckBox>(page, "cbRestoreMinimizedEmbeddedWindows").Enabled);
                    restoreLayout.Checked = false;
                    Assert.False(Field<CheckBox>(page, "cbRestoreMinimizedEmbeddedWindows").Enabled);
                    var soundOnTrade = Field<CheckBox>(Field<Control>(page, "ctlNotificationSettings"), "cbSoundOnTrade");
                    soundOnTrade.Checked = !core.PreferenceManager.ZendaRia.SoundOnTrade;

                    page.SaveSettings();

                    Assert.Equal(soundOnTrade.Checked, core.PreferenceManager.ZendaRia.SoundOnTrade);
                    var again = new CtlZendaRiaSettings(core.ZendaRiaManager);
                    Assert.False(Field<CheckBox>(again, "cbRestoreLayout").Checked);
                    Assert.False(Field<CheckBox>(again, "cbRestoreMinimizedEmbeddedWindows").Enabled);
                }
                finally
                {
                    page.ResetSettings();
                }
            }
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }
    }
}
