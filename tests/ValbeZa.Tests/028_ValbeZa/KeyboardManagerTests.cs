using System;
using System.IO;
using System.Windows.Forms;
using LicenseServer;
using ValbeZa.Core;
using Xunit;

namespace ValbeZa.Tests.KeyboardManager
{
    public class KeyboardManagerTests
    {
        /// <summary>
        /// The core loads the keyboard manager; a hot key moved to another key is saved to hotkeys.xml
        /// and a manager loaded afterwards has the action on the new key only.
        /// </summary>
        [Fact]
        public void ChangedHotKeyIsSavedAndLoadedBack()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-keys-" + Guid.NewGuid().ToString("N"));
            using (var server = new RefusingMainService())
            {
                var core = new ACore();
                core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "App=" + server.Address });
                var keys = core.KeyboardManager;
                Assert.NotNull(keys);

                var chart = keys.RegisterKeyboardCategory("Chart");
                keys.SetKeyAction(chart, Keys.F5, 7, "Reload");
                keys.RemoveKeyAction(chart, Keys.F5);
                keys.ChangeKeyAction(chart, Keys.Control | Keys.R, 7, "Reload", true);
                Assert.True(File.Exists(Path.Combine(core.GetDataDirectory(), "Config", "hotkeys.xml")));

                var loaded = new ValbeZa.KeyboardManager.KeyboardManager();
                loaded.Init(core);
                loaded.Load();
                var category = loaded.GetKeyboardCategoryId("Chart");
                Assert.Equal(7, loaded.GetKeyAction(category, Keys.Control | Keys.R));
                Assert.Equal(-1, loaded.GetKeyAction(category, Keys.F5));
            }
        }
    }
}
