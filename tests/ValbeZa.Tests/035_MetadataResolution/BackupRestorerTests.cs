using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace ValbeZa.Tests.BackupRestorer
{
    public class BackupRestorerTests
    {
        [Fact]
        public void UnzipRestoresEachGroupIntoItsFolderAndSkipsEntriesLeavingIt()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var zip = Path.Combine(dir, "backup.zip");
            using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            {
                foreach (var name in new[] { "Settings/Options.ini", "Profile/Layouts/Main.xml", "Settings/../../Escaped.txt", "SettingsOld/Other.ini" })
                {
                    using (var writer = new StreamWriter(archive.CreateEntry(name).Open()))
                        writer.Write(name);
                }
            }

            var settings = Path.Combine(dir, "restore", "Settings");
            var profile = Path.Combine(dir, "restore", "Profile");
            var program = Type.GetType("ValbeZa.BackupRestorer.Program, ValbeZa.BackupRestorer", true);
            program.GetMethod("Unzip", BindingFlags.NonPublic | BindingFlags.Static)
                   .Invoke(null, new object[] { new[] { "0", zip, settings, "Settings", profile, "Profile", "Setup.exe", "setup" } });

            Assert.Equal("Settings/Options.ini", File.ReadAllText(Path.Combine(settings, "Options.ini")));
            Assert.Equal("Profile/Layouts/Main.xml", File.ReadAllText(Path.Combine(profile, "Layouts", "Main.xml")));
            Assert.Equal(3, Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Length);
        }

        [Fact]
        public void TheWaitForTheProgramEndsOnceItHasExited()
        {
            // The program is not a child of the restorer: a process started from a shell stands in for it.
            var shell = Process.Start(new ProcessStartInfo("sh", "-c \"sleep 2 & echo $!\"") { RedirectStandardOutput = true, UseShellExecute = false });
            var pid = int.Parse(shell.StandardOutput.ReadLine());
            var wait = Type.GetType("ValbeZa.BackupRestorer.Program, ValbeZa.BackupRestorer", true)
                           .GetMethod("WaitForProcessExited", BindingFlags.NonPublic | BindingFlags.Static);

            var waiting = Task.Run(() => wait.Invoke(null, new object[] { pid }));

            Assert.True(waiting.Wait(15000), "the restorer still waits for a program that has exited");
        }

        [Fact]
        public void EachRunRestoresClosesItsWindowKeepsTheMessageUntilAnsweredAndStartsTheSetup()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var zip = Path.Combine(dir, "backup.zip");
            using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            {
                foreach (var name in new[] { "Settings/Options.ini", "Profile/Workspace.xml" })
                {
                    using (var writer = new StreamWriter(archive.CreateEntry(name).Open()))
                        writer.Write(name);
                }
            }

            // The installed setup stands in as a script that notes each start.
            var started = Path.Combine(dir, "started");
            var setup = Path.Combine(dir, "setup.sh");
            File.WriteAllText(setup, "#!/bin/sh\necho x >> '" + started + "'\n");
            Process.Start("chmod", "+x \"" + setup + "\"").WaitForExit();

            var settings = Path.Combine(dir, "restore", "Settings");
            var main = Type.GetType("ValbeZa.BackupRestorer.Program, ValbeZa.BackupRestorer", true)
                           .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            using (var answerer = new DialogAnswerer(null))
            {
                // The wait window and the restore run on two threads, so the run is repeated.
                for (var run = 1; run <= 5; run++)
                {
                    File.Delete(Path.Combine(settings, "Options.ini"));
                    main.Invoke(null, new object[] { new[] { int.MaxValue.ToString(), zip, settings, "Settings", Path.Combine(dir, "restore", "Profile"), "Profile", "Setup.exe", setup } });

                    Assert.Equal(run, answerer.Answered);
                    Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.GetType().Name == "WaitWindow");
                    Assert.True(File.Exists(Path.Combine(settings, "Options.ini")));
                    for (var wait = 0; wait < 100 && (!File.Exists(started) || File.ReadAllLines(started).Length < run); wait++)
                        Thread.Sleep(100);
                    Assert.Equal(run, File.ReadAllLines(started).Length);
                }
            }
        }
    }
}
