using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Core
{
    public class SingleInstanceTests
    {
        /// <summary>
        /// ValbeZa.exe started a second time for the user directory of a running start ends at once; the running
        /// start receives its command line through its local IPC.
        /// </summary>
        [Fact]
        public void SecondStartForTheSameUserDirectoryHandsItsCommandLineOverAndEnds()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-instance-" + Guid.NewGuid().ToString("N"));
            var user = Path.Combine(root, "User");
            var core = Load(root);
            LocalIPCMessageArgs received = null;
            core.LocalIPC.Message += (sender, e) => received = e;
            try
            {
                var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ValbeZa.exe");
                using (var second = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" -u \"" + user + "\" -d \"" + Path.Combine(root, "Data") + "\" -s") { UseShellExecute = false }))
                {
                    Assert.True(second.WaitForExit(60000), "the second start did not end");
                    Assert.Equal(0, second.ExitCode);
                }

                for (var i = 0; i < 100 && received == null; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }

                Assert.NotNull(received);
                Assert.Equal("CommandLine", received.Type);
                Assert.Contains("\"" + user + "\"", received.Message);
                Assert.True(core.IsLoaded);
            }
            finally
            {
                ((IDisposable)core.LocalIPC).Dispose();
            }
        }

        /// <summary>
        /// While a start runs, another process's guard is refused for its user directory and taken for another
        /// one. The guard runs in an application domain of its own, as another process's would.
        /// </summary>
        [Fact]
        public void OnlyTheSameUserDirectoryIsRefused()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-instance-" + Guid.NewGuid().ToString("N"));
            var core = Load(root);
            var domain = AppDomain.CreateDomain("SecondStart", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                domain.SetData("same", Path.GetFullPath(core.GetUserDirectory()));
                domain.SetData("other", Path.Combine(root, "OtherUser") + Path.DirectorySeparatorChar);
                domain.DoCallBack(SetUpBoth);

                Assert.True((bool)domain.GetData("sameRefused"));
                Assert.False((bool)domain.GetData("otherRefused"));
            }
            finally
            {
                AppDomain.Unload(domain);
                ((IDisposable)core.LocalIPC).Dispose();
            }
        }

        private static void SetUpBoth()
        {
            var domain = AppDomain.CurrentDomain;
            foreach (var name in new[] { "same", "other" })
            {
                using (var guard = new ApplicationOneRunningInstanceProvider())
                {
                    try
                    {
                        guard.SetUp((string)domain.GetData(name));
                        domain.SetData(name + "Refused", false);
                    }
                    catch (ApplicationOneRunningInstanceProvider.InstanceExistsException)
                    {
                        domain.SetData(name + "Refused", true);
                    }
                }
            }
        }

        private static ACore Load(string root)
        {
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            return core;
        }
    }
}
