using System;
using System.IO;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Core
{
    public class CloudLockTests
    {
        /// <summary>
        /// The lock file the cloudExclusiveFilePath setting names: a start is refused while another
        /// computer's lock is fresh, and takes the lock over once that lock has gone stale.
        /// </summary>
        [Fact]
        public void StartIsRefusedWhileAnotherComputerHoldsTheLock()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-cloud-" + Guid.NewGuid().ToString("N"));
            var args = new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" };
            var lockFile = Path.GetFullPath("cloud.lock");
            try
            {
                File.WriteAllText(lockFile, "OTHER\\user" + Environment.NewLine + DateTime.UtcNow.ToString("o"));
                Assert.Throws<CloseApplicationException>(() => new ACore().Load(args));

                File.WriteAllText(lockFile, "OTHER\\user" + Environment.NewLine + DateTime.UtcNow.AddMinutes(-3).ToString("o"));
                var core = new ACore();
                core.Load(args);
                Assert.True(core.IsLoaded);
                Assert.StartsWith(Environment.MachineName + "\\", File.ReadAllText(lockFile));
            }
            finally
            {
                File.Delete(lockFile);
            }
        }
    }
}
