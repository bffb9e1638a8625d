using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;
using ValbeZa.Plugins.Utils;
using ValbeZa.Plugins.Notify;

namespace ValbeZa.Core.Packages
{
    /// <summary>
    /// The package manager's own members that its other file calls.
    /// </summary>
    public partial class PackageManager
    {
        private UserPackageManager _userPackageManager;

        internal UserPackageManager UserPackageManager
        {
            get { return _userPackageManager ?? (_userPackageManager = new UserPackageManager()); }
        }

        /// <summary>
        /// The folder the user's packages are kept in.
        /// </summary>
        internal static string PackagesPath
        {
            get { return new UserPackageManager().PackagesPath; }
        }

        /// <summary>
        /// The update window's Import: the package's downloaded update goes in in its place (each update saves the
        /// packages list, one row or several).
        /// </summary>
        internal void InstallUpdate(Pair<IPackage, ValbeZaPackageConfiguration> pair, bool isSingle)
        {
            if (pair.First.IsUpdateReady)
                UpdatePackage(pair.First.UpdatePackage.FilePath, null, false);
        }

        private static string CurrentDataDirectory
        {
            get { return ValbeZa.Core.Core.CurrentDataDirectory; }
        }

        private static string ConfigPath
        {
            get { return ValbeZa.Core.Core.ConfigPath; }
        }

        /// <summary>
        /// The window of the imported packages, while it is open.
        /// </summary>
        private FormPackages FormPackages { get; set; }

        /// <summary>
        /// The Tools menu's imported-packages item opens the imported-packages view, or brings the open one forward;
        /// closing its window closes the view.
        /// </summary>
        public override void Init(ICore core)
        {
            base.Init(core);
            PluginRegistry.Register("PackageManagerMainList", () =>
            {
                if (ctlViewImportedPackages != null)
                {
                    ctlViewImportedPackages.FindForm()?.Activate();
                    return;
                }
                var view = ctlViewImportedPackages = new Controls.CtlViewImportedPackages(this, new ViewImportedPackagesWorkspaceItemState());
                var window = Core.GuiManager?.CreateWindow(view, LanguageManager.T["PackageManagerMainList"], new CreateWindowSettings());
                if (window == null)
                    return;
                window.Closed += (sender, e) => view.OnClosed();
                window.Show();
            });
        }

        /// <summary>
        /// The packages set to start with the program are imported once the plug-ins have loaded.
        /// </summary>
        public override void Loaded()
        {
            base.Loaded();
            LoadStartupPackages();
        }

        /// <summary>
        /// Keeps the imported packages, with the workspace each went into, in packages.json, where
        /// GetImportedPackages finds them on the next start.
        /// </summary>
        private void SaveToAllWorkspaces()
        {
            var workspace = Core?.GuiManager?.WorkspaceManager?.Workspace?.Name ?? string.Empty;
            foreach (var package in UserPackageManager.ImportedPackages.Where(p => string.IsNullOrEmpty(p.Workspace)))
                package.Workspace = workspace;
            SavePackageStrings();
        }

        internal void SavePackageStrings()
        {
            var fileName = $@"{CurrentDataDirectory}{ConfigPath}packages.json";
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            File.WriteAllText(fileName, JsonConvert.SerializeObject(UserPackageManager.ImportedPackages.Select(p => p.FilePath + ";" + p.Workspace).ToList()));
        }

        /// <summary>
        /// True when a package of this name is imported in a newer version.
        /// </summary>
        private bool IsAlreadyImported(PackageMetadata metadata)
        {
            Version version;
            if (!Version.TryParse(metadata.Version, out version))
                return false;
            return UserPackageManager.ImportedPackages.Any(p => p.Name == metadata.Name && p.Version != null && p.Version > version);
        }

        /// <summary>
        /// An older version of the package stands imported: the replace dialog asks whether it is removed (the import
        /// goes on) or the import stops.
        /// </summary>
        private bool ReplaceOlderVersion(PackageMetadata metadata)
        {
            Version version;
            if (!Version.TryParse(metadata.Version, out version) || !UserPackageManager.ImportedPackages.Any(p => p.Name == metadata.Name && p.Version != null && p.Version < version))
                return true;

            Func<bool> ask = () =>
            {
                using (var window = Core.GuiManager.CreateWindow(new Controls.CtlReplaceWorkspace(Core), ValbeZa.Core.Properties.Resources.Str_CtlReplaceWorkspace_Title, new CreateWindowSettings()))
                    return window.ShowModal() == true;
            };
            var mainWindow = Core?.GuiManager?.MainWindow as Control;
            var replace = mainWindow != null && (mainWindow.InvokeRequired ? (bool)mainWindow.Invoke(ask) : ask());
            if (replace)
                RemovePerPackageWorkspaceItems(metadata.Name);
            return replace;
        }

        /// <summary>
        /// Marks a package file that is not imported by putting its state after its name.
        /// </summary>
        private void SetPackageStateAndRenamePackage(string filePath, string state)
        {
            RenameMly(filePath, filePath + "." + state);
        }

        private void RenameMly(string oldFilename, string newFilename)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(newFilename));
            if (File.Exists(newFilename))
                File.Delete(newFilename);
            File.Move(oldFilename, newFilename);
        }

        /// <summary>
        /// Takes the package of this name, and with it its workspace items, off the imported list.
        /// </summary>
        private void RemovePerPackageWorkspaceItems(string packageName)
        {
            UserPackageManager.ImportedPackages.RemoveAll(p => p.Name == packageName);
        }

        /// <summary>
        /// Writes the package's files into the data directory, each under its path in the package; a path leading
        /// out of it is refused. Returns each file with what the import did to it (created, or replaced the one
        /// there).
        /// </summary>
        private List<PackageItem> ExtractFilesFromPackage(IEnumerable<string> entries, string filePath)
        {
            var items = new List<PackageItem>();
            var basePath = Path.GetFullPath(CurrentDataDirectory);
            using (var zip = System.IO.Compression.ZipFile.OpenRead(filePath))
            {
                foreach (var name in entries)
                {
                    var target = Path.GetFullPath(Path.Combine(basePath, name));
                    if (!target.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                        throw new UnauthorizedAccessException("Path is outside of the target directory: " + name);
                    var action = File.Exists(target) ? ImporterPackageItem.FileAction.Replaced : ImporterPackageItem.FileAction.Created;
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    using (var source = zip.GetEntry(name).Open())
                    using (var destination = File.Create(target))
                        source.CopyTo(destination);
                    items.Add(new ImporterPackageItem(name, target, filePath) { Action = action });
                }
            }
            return items;
        }
    }

    /// <summary>
    /// The replace dialog's text box follows the choice made: it shows the folder of the packages, where the
    /// previous package lies.
    /// </summary>
    internal static class ReplaceWorkspaceExtensions
    {
        internal static void AdjustToCondition(this ICore core, Control box)
        {
            box.Text = PackageManager.PackagesPath;
        }
    }

    /// <summary>
    /// The window that holds the imported-packages view; it tells when the program exits while it is open.
    /// </summary>
    internal sealed class FormPackages : Form
    {
        public event EventHandler ExitingProgram;

        internal void OnExitingProgram()
        {
            ExitingProgram?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The plug-in's log: entries go to the core's log with their source.
    /// </summary>
    internal static class Log
    {
        public static void Error(string message, string source, Exception exception)
        {
            ValbeZa.Core.Core.Instance?.Log?.InfoException(source, message, exception);
        }
    }

    internal static class PluginLogExtensions
    {

        public static void Log(this IPlugin plugin, string message, string source, Status status)
        {
            var level = status == Status.Info ? InfoLogLevel.Info : status == Status.Warning ? InfoLogLevel.Warning : InfoLogLevel.Error;
            plugin.Core?.Log?.Info(level, source, "{0}", message);
        }

        public static void Log(this IPlugin plugin, string message, string source, Exception exception)
        {
            plugin.Core?.Log?.InfoException(source, message, exception);
        }
    }
}
