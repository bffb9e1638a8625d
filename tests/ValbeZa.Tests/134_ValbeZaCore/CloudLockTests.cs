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
        /// computer's lock is fresh, and takes the lock over once that lock has gone stale. The starts
        /// run in an application domain of their own, whose configuration holds the setting.
        /// </summary>
        [Fact]
        public void StartIsRefusedWhileAnotherComputerHoldsTheLock()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-cloud-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            var lockFile = Path.Combine(root, "cloud.lock");
            var config = Path.Combine(root, "cloud.config");
            File.WriteAllText(config, "<configuration><appSettings><add key=\"cloudExclusiveFilePath\" value=\"" + lockFile + "\" /></appSettings></configuration>");
            var domain = AppDomain.CreateDomain("CloudLock", null,
                new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                domain.SetData("root", root);
                domain.SetData("lockFile", lockFile);
                domain.DoCallBack(StartTwice);

                Assert.True((bool)domain.GetData("refused"));
                Assert.True((bool)domain.GetData("loaded"));
                Assert.StartsWith(Environment.MachineName + "\\", File.ReadAllText(lockFile));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void StartTwice()
        {
            var domain = AppDomain.CurrentDomain;
            var root = (string)domain.GetData("root");
            var lockFile = (string)domain.GetData("lockFile");
            var args = new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" };

            File.WriteAllText(lockFile, "OTHER\\user" + Environment.NewLine + DateTime.UtcNow.ToString("o"));
            try
            {
                new ACore().Load(args);
                domain.SetData("refused", false);
            }
            catch (CloseApplicationException)
            {
                domain.SetData("refused", true);
            }

            File.WriteAllText(lockFile, "OTHER\\user" + Environment.NewLine + DateTime.UtcNow.AddMinutes(-3).ToString("o"));
            var core = new ACore();
            core.Load(args);
            domain.SetData("loaded", core.IsLoaded);
        }
    }
}
