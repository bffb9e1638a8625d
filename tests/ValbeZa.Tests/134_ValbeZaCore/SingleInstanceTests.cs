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

        /// <summary>
        /// A restart (Tools > Reset Layout's Yes) closes the program and starts it again on its user directory: the
        /// next start runs, and does not hand its command line over to the closing one, however long that takes to close. The program runs in an
        /// application domain of its own, as ValbeZa.exe, on the default directories of a configuration folder of
        /// this test, which the next start (a process) takes too.
        /// </summary>
        [Fact]
        public void RestartStartsTheProgramAgain()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-restart-" + Guid.NewGuid().ToString("N"));
            var config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
            var key = Path.GetFullPath(Path.Combine(root, "ValbeZa", "User") + Path.DirectorySeparatorChar);
            var domain = AppDomain.CreateDomain("Program", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            var program = new Thread(() => domain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ValbeZa.exe"), new[] { "-s" }));
            program.SetApartmentState(ApartmentState.STA);
            var served = false;
            try
            {
                program.Start();
                for (var i = 0; i < 900 && domain.GetData("asked") == null; i++)
                {
                    Thread.Sleep(100);
                    domain.DoCallBack(AskForRestart);
                }

                Assert.True(program.Join(TimeSpan.FromMinutes(2)), "the program did not close");
                for (var until = DateTime.Now.AddSeconds(60); !served && DateTime.Now < until; Thread.Sleep(100))
                    served = LocalIPC.IsServedElsewhere(key);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
                foreach (var stat in Directory.GetDirectories("/proc"))
                {
                    try
                    {
                        if (File.ReadAllText(Path.Combine(stat, "stat")).Split(')')[1].Split(' ')[2] == Process.GetCurrentProcess().Id.ToString()
                            && File.ReadAllText(Path.Combine(stat, "cmdline")).Contains("ValbeZa.exe"))
                            Process.GetProcessById(int.Parse(Path.GetFileName(stat))).Kill();
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            Assert.True(served, "the program did not start again");
        }

        private static void AskForRestart()
        {
            var core = global::ValbeZa.Plugins.Core.Instance;
            var window = core?.GuiManager?.MainWindow;
            if (window == null || !window.IsHandleCreated || !window.Visible)
                return;
            AppDomain.CurrentDomain.SetData("asked", true);
            // A component that takes its time to close, as the licence session's channel does under Mono.
            core.ClosingComponents += (sender, e) => Thread.Sleep(5000);
            window.BeginInvoke(new Action(() => core.Restart(true)));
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
