using System;
using System.IO;
using ValbeZa.Core;
using Xunit;

namespace ValbeZa.Tests.CoreComponents
{
    public class SoundsTests
    {
        /// <summary>
        /// The core's sounds manager (128) finds a sound by its name in the user's sounds folder, lists it among
        /// the sounds, finds nothing for an unknown name, and logs a sound it can't find instead of failing; with
        /// the sounds turned off in the user's preferences it plays (and so logs) nothing.
        /// </summary>
        [Fact]
        public void SoundsManagerFindsTheUsersSoundsAndLogsOneItCannotFind()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-sounds-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var sounds = core.SoundsManager;
            Directory.CreateDirectory(core.Settings.SoundsDir);
            var sound = Path.Combine(core.Settings.SoundsDir, "OrderCancelled.wav");
            File.WriteAllText(sound, "not a wave");
            try
            {
                Assert.Equal(sound, sounds.GetSoundFilePath("OrderCancelled"));
                Assert.Contains("OrderCancelled", sounds.GetBuildInSounds());
                Assert.Null(sounds.GetSoundFilePath("NoSuchSound"));

                sounds.PlaySound("NoSuchSound");
                Assert.Contains("Sound not found: NoSuchSound", File.ReadAllText(core.Log.MainLogFile));

                core.PreferenceManager.Sounds.IsSoundsEnabled = false;
                sounds.PlaySound("MutedSound");
                Assert.DoesNotContain("MutedSound", File.ReadAllText(core.Log.MainLogFile));
            }
            finally
            {
                // The sounds folder is the user's own, not the test's directory.
                File.Delete(sound);
            }
        }
    }
}
