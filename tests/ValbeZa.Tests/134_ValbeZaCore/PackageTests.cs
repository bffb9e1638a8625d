using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using ValbeZa.Core;
using ValbeZa.Core.Packages;
using ValbeZa.Plugins;
using ValbeZa.WatchManager;
using Xunit;

namespace ValbeZa.Tests.CorePackages
{
    // A namespace of its own, so tests/run.sh gives it its own test host: after its message pumping, the Core tests' host didn't exit.
    public class PackageTests
    {
        private static ACore Start(string root)
        {
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            return core;
        }

        /// <summary>
        /// Imports as the main window does: its thread goes on pumping messages while the import runs.
        /// </summary>
        private static void Import(ACore core, string file)
        {
            var import = core.PackageManager.ImportPackagesAsync(new[] { file });
            var deadline = DateTime.UtcNow.AddSeconds(60);
            while (!import.IsCompleted && DateTime.UtcNow < deadline)
                System.Windows.Forms.Application.DoEvents();
            import.Wait();
        }

        /// <summary>
        /// A package holding one indicator file, Indicators/My.nt.
        /// </summary>
        private static string WriteIndicatorsPackage(string root)
        {
            var file = Path.Combine(root, "Indicators.zip");
            using (var zip = ZipFile.Open(file, ZipArchiveMode.Create))
            {
                using (var entry = zip.CreateEntry(DeconstructorItemNames.Metadata).Open())
                    new PackageMetadata { Name = "Indicators", Version = "1.0" }.Write(entry);
                using (var entry = new StreamWriter(zip.CreateEntry("Indicators/My.nt").Open()))
                    entry.Write("indicator");
            }
            return file;
        }

        /// <summary>
        /// An exported package (a zip of the workspace items) imports through the core's package manager: the
        /// package is listed with its watch list state, and is listed again on the next start.
        /// </summary>
        [Fact]
        public void ExportedPackageImportsWithItsWorkspaceItems()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-packages-" + Guid.NewGuid().ToString("N"));
            var core = Start(root);
            var watch = new WatchWorkspaceItemState { Id = Guid.NewGuid(), TypeId = "WatchListId", ItemType = WorkspaceItemTypes.Watch };
            var content = new PackageContent();
            content.WatchWorkspaceItemStates.Add(watch);
            var file = Path.Combine(root, "MyExport.zip");
            using (var stream = File.Create(file))
                content.WriteXml(stream);

            Import(core, file);

            var package = core.PackageManager.GetImportedPackages().Cast<Package>().Single();
            Assert.Equal("MyExport", package.Name);
            Assert.Equal(watch.Id, package.WatchWorkspaceItemStates.Single().Id);
            Assert.Equal(Path.Combine(core.GetDataDirectory(), "Packages", "MyExport.zip"), Start(root).PackageManager.GetImportedPackages().Single().FilePath);
        }

        /// <summary>
        /// A package read back at the next start is deleted with the files its import wrote, and the user's own zip it
        /// was imported from stays; the import's log line is the text of its message.
        /// </summary>
        [Fact]
        public void PackageDeletedAfterARestartTakesItsFilesAndLeavesTheUsersZip()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-packages-" + Guid.NewGuid().ToString("N"));
            var core = Start(root);
            var file = WriteIndicatorsPackage(root);
            Import(core, file);
            var log = File.ReadAllText(core.Log.MainLogFile);

            var restarted = Start(root);
            restarted.PackageManager.GetImportedPackages().Single().Remove();

            Assert.False(File.Exists(Path.Combine(restarted.GetDataDirectory(), "Indicators", "My.nt")));
            Assert.True(File.Exists(file));
            Assert.Empty(Start(root).PackageManager.GetImportedPackages());
            Assert.Contains("Imported Packages: Extracting the package's files", log);
        }

        /// <summary>
        /// A package's files are written into the data directory by its import; the imported-files report (opened
        /// from the package's name in the imported packages) lists each with what the import did, and deleting the
        /// package deletes the indicator file it brought.
        /// </summary>
        [Fact]
        public void ImportedFilesAreReportedAndGoWithThePackage()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-packages-" + Guid.NewGuid().ToString("N"));
            var core = Start(root);
            var file = WriteIndicatorsPackage(root);

            Import(core, file);

            var package = core.PackageManager.GetImportedPackages().Cast<Package>().Single();
            var target = Path.Combine(core.GetDataDirectory(), "Indicators", "My.nt");
            Assert.True(File.Exists(target));
            using (var report = new ValbeZa.Core.Packages.Controls.CtlViewImportedFiles(core, package))
            {
                var row = report.Controls.OfType<System.Windows.Forms.DataGridView>().Single().Rows.Cast<System.Windows.Forms.DataGridViewRow>().Single();
                Assert.Equal("Indicators/My.nt", row.Cells[0].Value);
                Assert.Equal("Created", row.Cells[1].Value);
            }

            package.Remove();
            Assert.False(File.Exists(target));
            Assert.Empty(core.PackageManager.GetImportedPackages());
        }

        /// <summary>
        /// A package that asks for licence validation is not imported while the licence refuses it: its file is
        /// marked NOLIC.
        /// </summary>
        [Fact]
        public void PackageWithoutLicenceIsNotImported()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-packages-" + Guid.NewGuid().ToString("N"));
            var core = Start(root);
            var file = Path.Combine(root, "Licensed.zip");
            using (var zip = ZipFile.Open(file, ZipArchiveMode.Create))
            using (var entry = zip.CreateEntry(DeconstructorItemNames.Metadata).Open())
                new PackageMetadata { Name = "Licensed", Version = "1.0", EnableLicenseValidation = true, ProductNumber = "1" }.Write(entry);

            Import(core, file);

            Assert.Empty(core.PackageManager.GetImportedPackages());
            Assert.True(File.Exists(file + ".NOLIC"));
        }

        /// <summary>
        /// Check Now in the package updates window offers an update only for a package whose download page's latest
        /// setup file is not the one its link names.
        /// </summary>
        [Fact]
        public void CheckNowOffersAnUpdateOnlyForANewerSetupFile()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-packages-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            var packages = new[] { "Tools_1.0", "Bars_1.0" }.Select(name =>
            {
                var page = Path.Combine(root, name + ".ZIP");
                File.WriteAllText(page, "<a href=\"/downloads/" + name.Replace("Bars_1.0", "Bars_1.1") + ".ZIP\">Setup</a>");
                return new ValbeZa.Plugins.Utils.Pair<IPackage, ValbeZa.Plugins.Configuration.ValbeZaPackageConfiguration>(new Package { FullName = name, FilePath = page },
                    new ValbeZa.Plugins.Configuration.ValbeZaPackageConfiguration { UpdateUrl = new Uri(page).AbsoluteUri });
            }).ToList();

            using (var control = new ValbeZa.Core.Packages.Controls.CtlUpdatePackages(null, packages))
            {
                var rows = control.Controls.OfType<System.Windows.Forms.DataGridView>().Single().Rows;
                control.Controls.OfType<System.Windows.Forms.Button>().Single().PerformClick();
                var deadline = DateTime.UtcNow.AddSeconds(30);
                while (rows[1].Cells[3].Value == null && DateTime.UtcNow < deadline)
                    System.Windows.Forms.Application.DoEvents();

                Assert.Equal("No updates available", rows[0].Cells[3].Value);
                Assert.Equal(packages[1].Second.UpdateUrl, rows[1].Cells[3].Value);
            }
        }

        /// <summary>
        /// The package manager's messages (the workspace-id warning, the start-up import, the licence and update
        /// messages) read words through the plug-in API's LanguageManager, not their keys.
        /// </summary>
        [Fact]
        public void PackageManagerMessagesAreWords()
        {
            foreach (var name in new[] { "AbortStorageMessage", "Description", "DoNotTerminateApplication", "ExpiredMessage", "ImportStorageMessage", "LoadingStartup", "NoLicenseMessage",
                "OverwriteStorageMessage", "StorageItemFoundMessage", "ThankYou", "UpdateFinished", "UpdateInProgress", "UpdateMessage", "WorkspaceIdMessage" })
                Assert.NotEqual("CorePackageManager" + name, LanguageManager.T["CorePackageManager" + name]);
        }
    }
}
