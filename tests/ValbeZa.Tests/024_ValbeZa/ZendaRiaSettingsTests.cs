using System;
using System.IO;
using System.Linq;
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
        /// The settings page that Trader's Yard > Settings opens, on a core started against the community's stand-in.
        /// </summary>
        private static void WithSettingsPage(Action<ACore, CtlZendaRiaSettings> test)
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-zendaria-" + Guid.NewGuid().ToString("N"));
            using (var server = new ZendaRiaServer.ZendaRiaServer())
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "ZendaRia=" + server.Address });
                var page = new CtlZendaRiaSettings(core.ZendaRiaManager);
                try
                {
                    test(core, page);
                }
                finally
                {
                    page.ResetSettings();
                }
            }
        }

        /// <summary>
        /// A box that depends on another is disabled while that one is off, OK saves the boxes into the plug-in's
        /// settings (a new page shows them) and the notification choices into the preferences.
        /// </summary>
        [Fact]
        public void SettingsPageSavesItsChoices()
        {
            WithSettingsPage((core, page) =>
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
            });
        }

        /// <summary>
        /// "Pop-up on a new message", ticked and saved with OK, is written to Config/Preferences.xml and read back
        /// at the next start.
        /// </summary>
        [Fact]
        public void PopupOnANewMessageIsKeptAtTheNextStart()
        {
            WithSettingsPage((core, page) =>
            {
                Field<CheckBox>(Field<Control>(page, "ctlNotificationSettings"), "cbPopupOnNewMessage").Checked = true;
                page.SaveSettings();

                var restarted = new global::ValmeTor.PreferenceManager.ValmeTorPreferenceManager();
                restarted.Init(core);
                Assert.True(restarted.ZendaRia.PopupNewMessage);
            });
        }

        /// <summary>
        /// A settings page that was shown and closed is no longer among the handlers of the manager's connection
        /// statuses, nor its account panel among those of the manager's sign-in answer.
        /// </summary>
        [Fact]
        public void ClosedSettingsPageIsReleasedByTheManager()
        {
            WithSettingsPage((core, page) =>
            {
                var manager = core.ZendaRiaManager;
                var sources = new object[] { manager.BindIWebClientConnectionStatus, manager.ZendaRiaSocketWrapper, manager };
                Func<int[]> handlers = () => sources.Select(s => Field<Delegate>(s, s == manager ? "OnAuthenticationResponse" : "ConnectionStatusChanged")?.GetInvocationList().Length ?? 0).ToArray();
                var before = handlers();
                using (new TestThreadContext())
                using (var form = new Form())
                {
                    form.Controls.Add(new CtlZendaRiaSettings(manager));
                    form.Show();
                    for (var until = DateTime.Now.AddSeconds(20); handlers()[2] == before[2] && DateTime.Now < until;)
                        Application.DoEvents();
                    Assert.NotEqual(before[2], handlers()[2]);
                }
                Assert.Equal(before, handlers());
            });
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }
    }
}
