using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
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
    }
}
