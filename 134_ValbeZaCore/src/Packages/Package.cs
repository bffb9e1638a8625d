using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.Core.Packages
{
    /// <summary>
    /// An imported package: its metadata, the file it was read from, its content and whether its licence allows it.
    /// </summary>
    public class Package : PackageContent, IPackage
    {

        public string Name { get; set; }
        public Version Version { get; set; }
        public string Description { get; set; }
        public string UpdateUrl { get; set; }
        public string ReleaseNotesUrl { get; set; }
        public string DocumentationUrl { get; set; }
        public string SupportEmail { get; set; }
        public bool EnableLicenseValidation { get; set; }
        public string ProductNumber { get; set; }
        public string EncryptionKey { get; set; }
        public string AuthorisationKey { get; set; }
        public string PackageType { get; set; }

        /// <summary>
        /// Full path of the package file.
        /// </summary>
        public string FilePath { get; set; }

        public string FileName
        {
            get { return Path.GetFileName(FilePath); }
        }

        /// <summary>
        /// The workspace the package was imported into.
        /// </summary>
        public string Workspace { get; set; }

        public string VersionInfo
        {
            get { return Convert.ToString(Version); }
        }

        public LicenseCheck Licensed { get; set; }

        /// <summary>
        /// Names of the entries that are files to extract (neither metadata nor content).
        /// </summary>
        public List<string> MiscellaneousItemZipEntries { get; set; } = new List<string>();

        /// <summary>
        /// The newer package file found for this one; null: none.
        /// </summary>
        public IPackage UpdatePackage { get; set; }

        public bool HasUpdate
        {
            get { return UpdatePackage != null; }
        }

        public bool IsUpdateReady
        {
            get { return UpdatePackage != null && File.Exists(UpdatePackage.FilePath); }
        }

        public string GetPackageNameWithVersion()
        {
            return string.Format("{0} {1}", Name, Version);
        }

        /// <summary>
        /// Takes the package off the imported list and deletes its file, the copy its import kept in the packages folder.
        /// </summary>
        public void Remove()
        {
            RemoveInvalidPackage();
            // The files its import wrote go with it (those of the kinds the core keeps); a package read back at a start
            // knows them by their entries, written under the data directory.
            foreach (var item in StorageItemStates)
                (item as ImporterPackageItem ?? new ImporterPackageItem(item.Id, Path.GetFullPath(Path.Combine(Core.CurrentDataDirectory, item.Id)), FilePath)).Remove(Core.Instance);
            if (File.Exists(FilePath))
                File.Delete(FilePath);
        }

        /// <summary>
        /// Takes the package off the imported list.
        /// </summary>
        public void RemoveInvalidPackage()
        {
            var manager = Manager;
            manager?.UserPackageManager.ImportedPackages.Remove(this);
            manager?.SavePackageStrings();
        }

        /// <summary>
        /// Removes the items the package put in the main menu's drop-down of that name.
        /// </summary>
        public void RemoveFromToolbarMenu(int menuId, string path)
        {
            var strip = menuId == Menus.Toolbar.Id ? Core.Instance?.GuiManager?.MainWindow?.MainMenuStrip : null;
            var menu = strip?.Items.OfType<ToolStripMenuItem>().FirstOrDefault(i => i.Name == path);
            if (menu == null)
                return;
            foreach (var item in menu.DropDownItems.OfType<ToolStripItem>().Where(i => i.Text == Name).ToList())
                menu.DropDownItems.Remove(item);
        }

        /// <summary>
        /// The imported package read from this file; null: none.
        /// </summary>
        public static Package GetPackage(string filePath)
        {
            return Manager?.UserPackageManager.ImportedPackages.FirstOrDefault(p => string.Equals(p.FilePath, filePath, StringComparison.OrdinalIgnoreCase));
        }

        private static PackageManager Manager
        {
            get { return Core.Singleton?.PackageManager as PackageManager; }
        }
    }

    public static class PackageDeconstructor
    {
        /// <summary>
        /// Reads a package file: its metadata, content and file entries, and the licence check; null when it holds
        /// no metadata.
        /// </summary>
        public static Package Deconstruct(string filePath)
        {
            using (var zip = ZipFile.OpenRead(filePath))
            {
                var metadataEntry = zip.GetEntry(DeconstructorItemNames.Metadata);
                if (metadataEntry == null)
                    return null;

                PackageMetadata metadata;
                using (var stream = metadataEntry.Open())
                    metadata = PackageMetadata.CreateReader(stream);

                Package package;
                var contentEntry = zip.GetEntry(DeconstructorItemNames.Content);
                if (contentEntry != null)
                {
                    using (var stream = contentEntry.Open())
                    {
                        var content = (PackageContent)BaseWorkspaceItemState.CreateSerializer(typeof(PackageContent)).Deserialize(stream);
                        package = new Package
                        {
                            ScriptWorkspaceItemStates = content.ScriptWorkspaceItemStates,
                            ChartWorkspaceItemStates = content.ChartWorkspaceItemStates,
                            DataWorkspaceItemStates = content.DataWorkspaceItemStates,
                            DepotWorkspaceItemStates = content.DepotWorkspaceItemStates,
                            TradingWorkspaceItemStates = content.TradingWorkspaceItemStates,
                            WatchWorkspaceItemStates = content.WatchWorkspaceItemStates
                        };
                    }
                }
                else
                    package = new Package();

                Version version;
                package.Name = metadata.Name;
                package.FullName = metadata.Name;
                package.Version = Version.TryParse(metadata.Version, out version) ? version : null;
                package.Description = metadata.Description;
                package.UpdateUrl = metadata.UpdateUrl;
                package.PackageType = metadata.PackageType;
                package.EnableLicenseValidation = metadata.EnableLicenseValidation;
                package.ProductNumber = metadata.ProductNumber;
                package.EncryptionKey = metadata.EncryptionKey;
                package.AuthorisationKey = metadata.AuthorisationKey;
                package.FilePath = filePath;

                foreach (var entry in zip.Entries.Where(e => e.FullName != DeconstructorItemNames.Metadata && e.FullName != DeconstructorItemNames.Content && !string.IsNullOrEmpty(e.Name)))
                {
                    package.MiscellaneousItemZipEntries.Add(entry.FullName);
                    package.StorageItemStates.Add(new PackageItem(entry.FullName, filePath));
                }

                package.Licensed = CheckLicense(package);
                return package;
            }
        }

        /// <summary>
        /// A package that asks for licence validation is licensed only when the licence validator makes it
        /// available; past its expiry it is expired.
        /// </summary>
        private static LicenseCheck CheckLicense(Package package)
        {
            if (!package.EnableLicenseValidation)
                return LicenseCheck.Yes;

            var validator = Core.Singleton?.LicenseValidator;
            if (validator == null)
                return LicenseCheck.No;
            if (validator.IsPackageAvailable(package.Name, package.ProductNumber, package.EncryptionKey, package.AuthorisationKey))
                return LicenseCheck.Yes;

            var expiry = validator.GetPackagesExpiry()?.FirstOrDefault(e => e.Item1 == package.Name);
            return expiry?.Item2 != null && expiry.Item2 < DateTime.Now ? LicenseCheck.Expired : LicenseCheck.No;
        }
    }
}
