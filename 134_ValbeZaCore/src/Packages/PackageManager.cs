/*
 * Adds package handling to the host: on load it adds toolbar entries for exporting workspace
 * items, opening the packages folder and listing imported packages, then checks for updates. An
 * import runs from ImportPackagesAsync through ImportPackages to ImportPackage. ImportPackage
 * reads the zip metadata, rejects unlicensed or expired packages, warns about workspace items that
 * still carry a workspace id, copies the archive into the packages folder and registers it with
 * UserPackageManager. Updates pair imported packages with their entries in the XML application
 * configuration and ask the user through a native dialog. Depending on the answer, autostart is
 * switched off and the downloaded updates are imported in the background, or the skipped versions
 * are recorded in a JSON file. The configuration file, the skip file and packages.json under the
 * data directory are read from disk each time they are needed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.ChartManager;
using ValbeZa.Core.Packages;
using ValbeZa.Core.Packages.Controls;
using ValbeZa.Core.Properties;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;
using ValbeZa.Plugins.Features;
using ValbeZa.Plugins.Notify;
using ValbeZa.Plugins.TradingRules.Config;
using ValbeZa.Plugins.Utils;
using ValbeZa.Text;
using ValbeZa.Userfunctions;
using ValbeZa.WatchManager;
using Newtonsoft.Json;

namespace ValbeZa.Core.Packages
{
    public partial class PackageManager : PluginBaseImpl, IPackageManager
    {
		/// <summary>
		/// Fixed identity of this plugin, returned by Id.
		/// </summary>
		internal static Guid PluginId = new Guid("B827D079-8E19-4ca7-BC13-8CD8B0BAA73D");
		/// <summary>
		/// Base name of the JSON file under the data and config directories where SkipVersion
		/// stores skipped package versions.
		/// </summary>
		private static string PackageVersionsToSkipKey = "PackageVersionsToSkip";

		#region IPluginInterface implementation

		public override Guid Id
		{
			get { return PluginId; }
		}

		public override string Name
		{
			get { return LanguageManager.T["CorePackageManager"]; }
		}

		public override string Description
		{
			get { return LanguageManager.T["CorePackageManagerDescription"]; }
		}

		public override IFeature[] GetRequiredFeatures()
		{
			return new IFeature[] { Features.Core };
		}

		/// <summary>
		/// Each toolbar entry is tied to a feature, so the feature's availability events enable or
		/// disable the button. The update check runs last, which may show the update dialog while
		/// the plugin is still loading.
		/// </summary>
		public override void Load()
		{
			var menuItem = MenuUtility.FindMenuItem(Menus.Toolbar.Id, MenuPaths.Packages);
			if (menuItem != null)
			{
				var exportPackagesButton = menuItem.Click<IToolbarItem>(this, (sender, args) => ExportPackages(), LanguageManager.T["CorePackageManagerImportedPackages"]);
				Features.CreateFeature("ExportPackages", new string[] { "Core" }).FeatureAvailabilityChanged.Add((object sender, FeatureAvailabilityEventArgs args) => { exportPackagesButton.Enabled = args.IsAvailable; });
				// Opens the packages folder with the shell's default handler for a directory path.
				var openPackageFolder = menuItem.Click<IToolbarItem>(this, (sender, args) => { Process.Start(UserPackageManager.PackagesPath); }, LanguageManager.T["CorePackageManagerOpenPackagesFolder"]);
				Features.CreateFeature("OpenPackageFolder", new string[] { "Core" }).FeatureAvailabilityChanged.Add((object sender, FeatureAvailabilityEventArgs args) => { openPackageFolder.Enabled = args.IsAvailable; });
			}

			var packageListButton = MenuUtility.FindMenuItem(Menus.Toolbar.Id, MenuPaths.Tools);
		 
			if (packageListButton != null)
			{
				var listButton = packageListButton.Click<IToolbarItem>(this, (sender, args) => { ValbeZa.Plugins.PluginRegistry.LoadPlugin("PackageManagerMainList"); }, LanguageManager.T["CorePackageManagerImportedPackages"]);

				Features.CreateFeature("PackageManagerMainList", new string[] { "Core" }).FeatureAvailabilityChanged.Add((object sender, FeatureAvailabilityEventArgs args) => { listButton.Enabled = args.IsAvailable; });
			}

			this.CheckUpdates();
        }

        #endregion

        #region IPackageManager implementation

        /// <summary>
        /// Deserializes the application configuration file on every access, so callers get a new
        /// list each time, and changes to it are kept only if written back, as UpdatePackages does.
        /// An unreadable file yields an empty list.
        /// </summary>
        public List<ValbeZaPackageConfiguration> PackagesConfiguration
        {
            get
            {
                List<ValbeZaPackageConfiguration> result = new List<ValbeZaPackageConfiguration>();

                using (var fs = new StreamLogger(ValbeZa.Core.Core.CurrentDataDirectory + ValbeZa.Core.Core.ConfigPath + AppConfiguration.ConfigFilename, true))
                {
                    var serializer = new XmlSerializer(typeof(AppConfiguration), ValbeZa.Core.Core.Singleton.XmlConfigurationExtraTypes);

					var xmlReader = System.Xml.XmlReader.Create(fs);
					// If the XML root does not match AppConfiguration, the empty list from above
					// is returned instead of throwing.
					if(serializer.CanDeserialize(xmlReader))
						result = (serializer.Deserialize(xmlReader) as AppConfiguration).PackagesConfiguration;
                }

                return result;
            }
        }

        /// <summary>
        /// Matches the exact configured file name and re-reads the configuration on each call.
        /// </summary>
        public bool IsPackageAvailable(String packageName)
        {
            return this.PackagesConfiguration.Any(p => p.FileName == packageName);
        }

        public bool IsPackageAvailable(string packageName, string licenseData)
        {
            return IsPackageAvailable(packageName);
        }

        /// <summary>
        /// This plugin rebuilds no workspace items from a saved state.
        /// </summary>
        public override IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            return null;
        }

        #endregion

        /// <summary>
        /// Asks for a target .zip file, gathers the current workspace item states, passes each one
        /// to ClearWorkspaceIdForState and writes the content as XML. Any exception is shown to the
        /// user and logged instead of being thrown further.
        /// </summary>
        private static void ExportPackages()
        {
            var saveFileDialog = new SaveFileDialog()
            {
                AddExtension = true,
                DefaultExt = ".zip",
                FileName = "MyExport",
                Filter = LanguageManager.T["ArchiveFile"] + "|*.zip",
                OverwritePrompt = true,
                Title = LanguageManager.T["CorePackageManagerExportOurPackages"],
                FilterIndex = 1
            };

            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;

            try
            {
                PackageContent content = GatherExportContent();
                // The six lists are handled one after another, and within a list the states are
                // processed in parallel. On import, HandleWorkspaceItems warns for every state
                // whose WorkspaceId is not Guid.Empty.
                Parallel.ForEach(content.ScriptWorkspaceItemStates, PackageWorkspaceItemStateHelpers.ClearWorkspaceIdForState);
                Parallel.ForEach(content.ChartWorkspaceItemStates, PackageWorkspaceItemStateHelpers.ClearWorkspaceIdForState);
                Parallel.ForEach(content.DataWorkspaceItemStates, PackageWorkspaceItemStateHelpers.ClearWorkspaceIdForState);
                Parallel.ForEach(content.DepotWorkspaceItemStates, PackageWorkspaceItemStateHelpers.ClearWorkspaceIdForState);
                Parallel.ForEach(content.TradingWorkspaceItemStates, PackageWorkspaceItemStateHelpers.ClearWorkspaceIdForState);
                Parallel.ForEach(content.WatchWorkspaceItemStates, PackageWorkspaceItemStateHelpers.ClearWorkspaceIdForState);

                // File.Create truncates an existing file; the dialog has already asked before
                // overwriting.
                using (var fileStream = File.Create(saveFileDialog.FileName))
                {
                    content.WriteXml(fileStream);                    
                }
            }
            catch (Exception exception)
            {
                
                MessageBox.Show(Resources.GeneralShortErrorDescriptionText + Environment.NewLine + exception.Message, LanguageManager.TranslationSource["Warning"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Error("Error occured while exporting packages.", nameof(PackageManager), exception);
            }
            
        }

        /// <summary>
        /// Walks all workspace item states and sorts them into the matching lists of a new
        /// PackageContent. Script items go through the general overload, which dispatches on
        /// TypeId. Watch and chart items are cast to their own state types for the typed overloads.
        /// Any other item type is not exported.
        /// </summary>
        private static PackageContent GatherExportContent()
        {
            PackageContent content = new PackageContent();

            foreach (var state in WorkspaceItemStateUtility.GetWorkspaceItemStates().Values)
            {
                if (state.ItemType == WorkspaceItemTypes.Script)
                    AddToContent(state, content);
                else if (state.ItemType == WorkspaceItemTypes.Watch)
                    AddToContent((WatchWorkspaceItemState)state, content);
                else if (state.ItemType == WorkspaceItemTypes.Chart)
                    AddToContent((ChartWorkspaceItemState)state, content);
            }
            return content;
        }

        /// <summary>
        /// Only four TypeId values are handled and any other value is ignored. Strategy and
        /// data-series states are dropped when a storage item with the same id exists;
        /// trading-system and depot states are added without that check.
        /// </summary>
        private static void AddToContent(WorkspaceItemState state, PackageContent content)
        {
            if (state != null)
            {
                switch (state.TypeId)
                {
                    case "StrategyId":
                        {
                            if (content.StorageItemStates.Any(storageItem => storageItem.Id.Equals(state.Id.ToString())))
                                break;

                            content.ScriptWorkspaceItemStates.Add(state);
                            break;
                        }
                    case "DataseriesId":
                        {
                            if (content.StorageItemStates.Any(storageItem => storageItem.Id.Equals(state.Id.ToString())))
                                break;

                            content.DataWorkspaceItemStates.Add(state);
                            break;
                        }
                    case "TradingSystemId":
                        {
                            content.TradingWorkspaceItemStates.Add(state);
                            break;
                        }
                    case "DepotId":
                        {
                            content.DepotWorkspaceItemStates.Add(state);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// A watch state is added only when its TypeId is "WatchListId" and no storage item has the
        /// same id.
        /// </summary>
        private static void AddToContent(WatchWorkspaceItemState state, PackageContent content )
        {
            if (state != null)
            {
                if(state.TypeId == "WatchListId" && !content.StorageItemStates.Any(storageItem => storageItem.Id.Equals(state.Id.ToString())))
                    content.WatchWorkspaceItemStates.Add(state);
            }
        }

        /// <summary>
        /// A chart state is added only when its TypeId is "ChartId" and no storage item has the
        /// same id.
        /// </summary>
        private static void AddToContent(ChartWorkspaceItemState state, PackageContent content)
        {
            if (state != null)
            {
                if (state.TypeId == "ChartId" && !content.StorageItemStates.Any(storageItem => storageItem.Id.Equals(state.Id.ToString())))
                    content.ChartWorkspaceItemStates.Add(state);
            }
        }

		/// <summary>
		/// Lists the package files in the user packages folder as (full path, display name) pairs.
		/// The name has every ".zip" removed, so "Trend.zip" gives "Trend".
		/// </summary>
		public IEnumerable<Tuple<String, String>> GetAllPackagePresets()
		{
			return from p in new DirectoryInfo(this.UserPackageManager.PackagesPath).GetFiles()
				   where p.Name.EndsWith(Config.PackageExtension)
				   let name = p.Name.Replace(".zip", String.Empty)
				   select new Tuple<String, String>(p.FullName, name);
		}

		public String GetDefaultPackagePresetsPatch()
		{
			return this.UserPackageManager.ProductPackagesPath;
		}

        /// <summary>
        /// Collects the autostart packages that exist on disk and starts their import. The returned
        /// task is not awaited, so the log line is written while the import may still be running.
        /// </summary>
        private void LoadStartupPackages()
        {
			String[] startupPackages = this.LoadingStartupPackages().ToArray();

			if (startupPackages.Any())
			{
				this.ImportPackagesAsync(startupPackages);
				this.Log(LanguageManager.T["CorePackageManagerLoadingStartup"], LanguageManager.TranslationSource["CorePackageManagerLoadingStartup"], Status.Info);
			}
		}

        public async Task ImportPackagesAsync(IEnumerable<String> files, bool deleteFiles = false)
        {
			foreach (var file in files)
			{
				// check if there is an old package with the same name and remove it from the toolbar menu
				// to prevent menu doubles
				foreach (var package in this.UserPackageManager.ImportedPackages)
				{
					if (Path.GetFileNameWithoutExtension(Path.GetFileName(file)).Equals(Path.GetFileNameWithoutExtension(package.FileName)))
						package.RemoveFromToolbarMenu(Menus.Toolbar.Id, MenuPaths.Tools);
				}
			}

			// The progress indicator calls ImportPackages with the same file list and flag. The
			// label lists all files joined by commas.
			await CtlProgressIndicator.ShowIndicatorAsync(String.Format("{0}: {1}", LanguageManager.TranslationSource["CorePackageManagerImportingPackages"], String.Join(",", files)), null, this.ImportPackages, files, deleteFiles);
		}

		/// <summary>
		/// Each package is imported with skipSaveWorkspace set to true, so the workspaces are saved
		/// once after the whole batch instead of once per file.
		/// </summary>
		private void ImportPackages(IEnumerable<String> files, bool deleteFiles, IProgressService progressService)
		{
			foreach (var line in files)
			{
				this.ImportPackage(line, progressService, true);
			}
			this.SaveToAllWorkspaces();
		}

		/// <summary>
		/// Returns false when the file is empty, already imported, not replaced, invalid,
		/// unlicensed, expired or fails with an exception, and true once the package is registered.
		/// When skipSaveWorkspace is false, the workspaces are saved at the end.
		/// </summary>
		private Boolean ImportPackage(String filePath, IProgressService progressService, bool skipSaveWorkspace)
		{
			try
			{
                // This first open only checks the length; an empty file is rejected before it is
                // opened as a zip archive.
                using (var packageFile = File.OpenRead(filePath))
                {
                    if (packageFile.Length == 0)
                        return false;
                }

				using (var fileStream = File.OpenRead(filePath))
				using (var zipArchive = new ZipArchive(fileStream, ZipArchiveMode.Read))
				{

					var metadataZipEntry = zipArchive.GetEntry(DeconstructorItemNames.Metadata);
					if (metadataZipEntry == null)
					{
						this.Log(String.Format("{0} has no metadata", filePath), nameof(PackageManager), Status.Warning);
						return true;
					}

					using (var metadataStream = metadataZipEntry.Open())
					{
						var reader = PackageMetadata.CreateReader(metadataStream);
						// The metadata is read only to decide whether the import goes ahead; the
						// full content is read afterwards by PackageDeconstructor from the path.
						if (this.IsAlreadyImported(reader))
						{
							this.Log(String.Format("There is a newer version for the package at: {0}", filePath), nameof(PackageManager), Status.Info);
							return false;
						}

						if (!this.ReplaceOlderVersion(reader))
							return false;
					}

					var content = PackageDeconstructor.Deconstruct(filePath);
					if (content == null)
					{
						this.Log(String.Format("Invalid package: {0}", filePath), nameof(PackageManager), Status.Warning);
						return false;
					}

					if (content.Licensed == LicenseCheck.No)
					{
						// The package file is marked with a state tag before the method returns,
						// so the rejection remains visible in the file itself.
						this.SetPackageStateAndRenamePackage(filePath, "NOLIC");
						this.Log(String.Format(LanguageManager.T["CorePackageManagerNoLicenseMessage"], filePath), LanguageManager.TranslationSource["PackageManagerMainList"], Status.Warning);
						return false;
					}

					if (content.Licensed == LicenseCheck.Expired)
					{
						this.SetPackageStateAndRenamePackage(filePath, "EXPIRED");
						this.Log(String.Format(LanguageManager.T["CorePackageManagerExpiredMessage"], filePath), LanguageManager.TranslationSource["PackageManagerMainList"], Status.Warning);
						return false;
					}

					// Only checks the items and warns about them; nothing here stops the import.
					this.HandleWorkspaceItems(filePath, content);

					// The package is kept in the packages folder, so that deleting it never deletes the user's own file.
					var keptPath = Path.Combine(this.UserPackageManager.PackagesPath, Path.GetFileName(filePath));
					// Comparing full paths case-insensitively avoids copying a file onto itself
					// when it is imported from the packages folder. The true argument lets an
					// existing copy with the same name be overwritten.
					if (!String.Equals(Path.GetFullPath(filePath), Path.GetFullPath(keptPath), StringComparison.OrdinalIgnoreCase))
						File.Copy(filePath, keptPath, true);
					filePath = keptPath;

					List<PackageItem> importedFiles = null;
					if (content.MiscellaneousItemZipEntries.Any())
					{
						this.Log(LanguageManager.T["CorePackageManagerExtractMessage"], LanguageManager.TranslationSource["PackageManagerMainList"], Status.Info);
						// Extra files are extracted from the copy kept in the packages folder, not
						// from the path the user chose.
						importedFiles = this.ExtractFilesFromPackage(content.MiscellaneousItemZipEntries, filePath);
					}

					// If the package is not known yet, it is read again from the kept copy and
					// added to the imported packages, so later lookups find it.
					IPackage package = Package.GetPackage(filePath);
					if (package == null)
					{
						var imported = PackageDeconstructor.Deconstruct(filePath);
						this.UserPackageManager.ImportedPackages.Add(imported);
						package = imported;
					}
					// The stored package keeps what the import did to each of its files (the imported-files report).
					if (importedFiles != null && package is Package)
						((Package)package).StorageItemStates = importedFiles;

					if (skipSaveWorkspace == false)
					{
						this.SaveToAllWorkspaces();
					}
				}

			}
			catch (Exception exception)
            {
                // The progress service is null for background update imports, and then only the
                // log gets the message.
                if (progressService != null)
                    progressService.ReportProgress(String.Format(LanguageManager.T["CorePackageManagerInternalErrorMessage"], filePath));
              
				this.Log(String.Format(LanguageManager.T["CorePackageManagerInternalErrorMessage"], filePath), LanguageManager.TranslationSource["PackageManagerMainList"], exception);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a warning that names the found storage item and then has one line for each of the
        /// three YesNoCancel choices. The user's answer is returned unchanged.
        /// </summary>
        private DialogResult ShowStorageItemMessageBox(String text)
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendLine(String.Format(LanguageManager.TranslationSource["CorePackageManagerStorageItemFoundMessage"], text));
            sb.AppendLine("");
            sb.AppendLine(LanguageManager.TranslationSource["CorePackageManagerImportStorageMessage"]);
            sb.AppendLine(LanguageManager.TranslationSource["CorePackageManagerOverwriteStorageMessage"]);
            sb.AppendLine(LanguageManager.TranslationSource["CorePackageManagerAbortStorageMessage"]);
            return MessageBox.Show(sb.ToString(), LanguageManager.TranslationSource["Warning"], MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Re-imports a package under the file name derived from its metadata. An empty file or a
        /// missing metadata entry returns true without doing anything.
        /// </summary>
        private Boolean UpdatePackage(String filePath, IProgressService progressService, bool isBatchImport)
        {
            using (var packageFile = File.OpenRead(filePath))
            {
                if (packageFile.Length == 0)
                    return true;
            }

            using (var zipArchive = new ZipArchive(File.OpenRead(filePath), ZipArchiveMode.Read))
            {
                var packageZipEntry = zipArchive.GetEntry((DeconstructorItemNames.Metadata));

                if (packageZipEntry == null)
                    return true;

                using (var packageStream = packageZipEntry.Open())
                {
                    var reader = PackageMetadata.CreateReader(packageStream);
                    this.Log(Path.GetFileName(filePath) + ": " + LanguageManager.T["CorePackageManagerUpdateMessage"], LanguageManager.TranslationSource["PackageManagerMainList"], Status.Info);

                    if (reader.PackageType == PackageType.Module.Value)
                    {
                        // Wichtig zur Behebung des Eventhandler Memory Leaks 
                        NinjnorneTixHelper.ClearAllStratetgyRelatedData();
                    }
                    
                    String oldFilename = filePath;
                    // The target name comes from the package metadata. When the current file
                    // already has that name in the packages folder, no rename is needed.
                    String newFilename = PackageExportHelper.GetExportFilename(reader);
                    String combinedFilenamePath = Path.Combine(this.UserPackageManager.PackagesPath, newFilename);
               
                    if (oldFilename != combinedFilenamePath)
                    {
                        // Disposing the archive also closes the file stream opened above, which
                        // releases the handle on the file before it is renamed.
                        zipArchive.Dispose();
                        this.RenameMly(oldFilename, combinedFilenamePath);
                    }

                    // Workspace items from the previous version are removed by package name before
                    // the new import adds its own.
                    this.RemovePerPackageWorkspaceItems(reader.Name);

                    if (isBatchImport == false)
                        this.SaveToAllWorkspaces();

                    // In a batch import, isBatchImport also suppresses the save inside
                    // ImportPackage, leaving a single save to the caller.
                    this.ImportPackage(combinedFilenamePath, progressService, isBatchImport);
                }
            }
           
            return true;
        }

        /// <summary>
        /// Collects the package's states of all six kinds. A state is skipped when a storage item
        /// in the same content has its id, or when another imported package (different FullName)
        /// already has a state of the same kind with that id. For each remaining state that still
        /// has a WorkspaceId, a warning is logged and shown. Example: a chart state with id X that
        /// already exists in another imported package produces no warning.
        /// </summary>
        private void HandleWorkspaceItems(String path, PackageContent content)
        {
            List<WorkspaceItemState> copies = new List<WorkspaceItemState>();

            if (content != null)
			{
				// Imported packages are compared by FullName, so the package being imported does
				// not count as a duplicate of itself.
				var loadingPackages = this.GetImportedPackages().OfType<Package>().Where(p=>p.FullName != content.FullName).ToList();

				
                content.ScriptWorkspaceItemStates.WhereNot(
                    scriptState => content.StorageItemStates.Any(
                        storageItem => storageItem.Id.Equals(scriptState.Id.ToString())))
                       .WhereNot(
                           scriptState => loadingPackages.Any(
                               package => package.ScriptWorkspaceItemStates.Any(
                                   ppss => scriptState.Id.ToString().Equals(ppss.Id.ToString())))).ForEach(
                    scriptState => copies.Add(scriptState));

                content.ChartWorkspaceItemStates.WhereNot(
                    chartState => content.StorageItemStates.Any(
                        storageItem => storageItem.Id.Equals(chartState.Id.ToString()))).WhereNot(
                            chartState => loadingPackages.Any(
                                    package => package.ChartWorkspaceItemStates.Any(
                                        ppss => chartState.Id.ToString().Equals(ppss.Id.ToString())))).ForEach(
                    chartState => copies.Add(chartState));

                content.WatchWorkspaceItemStates.WhereNot(
                    watchState => content.StorageItemStates.Any(
                        storageItem => storageItem.Id.Equals(watchState.Id.ToString()))).WhereNot(
                            watchState => loadingPackages.Any(
                                    package => package.WatchWorkspaceItemStates.Any(
                                        ppss => watchState.Id.ToString().Equals(ppss.Id.ToString())))).ForEach(
                    watchState => copies.Add(watchState));

                content.DataWorkspaceItemStates.WhereNot(
                    dataState => content.StorageItemStates.Any(
                        storageItem => storageItem.Id.Equals(dataState.Id.ToString())))
                       .WhereNot(
                            dataState => loadingPackages.Any(
                                    package => package.DataWorkspaceItemStates.Any(
                                        ppss => dataState.Id.ToString().Equals(ppss.Id.ToString())))).ForEach(
                    dataState => copies.Add(dataState));

                content.DepotWorkspaceItemStates.WhereNot(
                    depotState => content.StorageItemStates.Any(
                        storageItem => storageItem.Id.Equals(depotState.Id.ToString()))).WhereNot(
                            depotState => loadingPackages.Any(
                                    package => package.DepotWorkspaceItemStates.Any(
                                        ppss => depotState.Id.ToString().Equals(ppss.Id.ToString())))).ForEach(
                    depotState => copies.Add(depotState));

                content.TradingWorkspaceItemStates.WhereNot(
                    tradingState => content.StorageItemStates.Any(
                        storageItem => storageItem.Id.Equals(tradingState.Id.ToString()))).WhereNot(
                            tradingState => loadingPackages.Any(
                                    package => package.TradingWorkspaceItemStates.Any(
                                        ppss => tradingState.Id.ToString().Equals(ppss.Id.ToString())))).ForEach(
                    tradingState => copies.Add(tradingState));

                
                // Only states whose WorkspaceId is not Guid.Empty produce a warning, and each such
                // state shows its own message box.
                copies.WhereNot(c => c.WorkspaceId == Guid.Empty).ForEach(
                    state => this.ShowMessageBoxPackageStateHasWorkspaceId(path, state));
            }
        }

        /// <summary>
        /// The message gives the package path, the state's TypeId and its id. It goes both to the
        /// log and to a modal box.
        /// </summary>
        private void ShowMessageBoxPackageStateHasWorkspaceId(String path, WorkspaceItemState state)
        {
            String message = String.Format(LanguageManager.T["CorePackageManagerWorkspaceIdMessage"], path, state.TypeId, state.Id);
            this.Log(message, LanguageManager.TranslationSource["PackageManagerMainList"], Status.Warning);
            MessageBox.Show(message, LanguageManager.TranslationSource["Warning"], MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

		/// <summary>
		/// Checks all imported packages; with this predicate, every package whose update the user
		/// declines is recorded as skipped.
		/// </summary>
		public void CheckUpdates()
		{
			this.CheckUpdates(predicate=>true);
		}

		/// <summary>
		/// The dialog answer decides the path. OK updates every listed package, whatever the
		/// predicate says. Any other answer records as skipped the configured versions of the
		/// packages that match the predicate. Nothing happens when no imported package reports an
		/// update.
		/// </summary>
		public void CheckUpdates(Func<IPackage, Boolean> predicate, Boolean force = true)
		{
			// Each package with an update is paired with its configuration entry by FileName.
			// Second is null when no entry exists; the dialog then shows no configured version
			// and SkipVersion does not receive that entry.
			var packagesToUpdate = (from package in this.UserPackageManager.ImportedPackages
									where package.HasUpdate
									select new Pair<IPackage, ValbeZaPackageConfiguration>(package, this.PackagesConfiguration.FirstOrDefault(c => c.FileName == package.FileName))).ToList();

			if (packagesToUpdate.Any())
			{
				var updateDialog = ShowCheckUpdateDialog(packagesToUpdate);
				if (updateDialog == DialogResult.OK)
				{
					//Packages to install
					var userUpdates = packagesToUpdate.Select(p => p.First).ToList();

					// Remove packages to update from autostart-package-list	
					if (userUpdates.Any())
						this.UpdatePackages(userUpdates);
				}
				else
					this.SkipVersion(packagesToUpdate.Where(p => predicate(p.First)).Select(p => p.Second).Where(c => c != null).ToList());
			}
		}

		/// <summary>
		/// Turns off autostart for the packages being updated, writes the configuration and
		/// triggers a threaded reload, then shows a notice. A background task checks every 500 ms
		/// until every package reports IsUpdateReady, then imports all update files in one batch
		/// without a progress service.
		/// </summary>
		private void UpdatePackages(IEnumerable<IPackage> packages)
		{
			var configuration = new AppConfiguration { PackagesConfiguration = this.PackagesConfiguration };
			// The configuration was read fresh by PackagesConfiguration, so the AutoStart changes
			// persist only because the file is rewritten on the next line.
			configuration.PackagesConfiguration.Where(config => packages.Select(p=>p.FileName).Contains(config.FileName)).ToList().ForEach(config => config.AutoStart = false);
			using (var fs = File.Create(ValbeZa.Core.Core.CurrentDataDirectory + ValbeZa.Core.Core.ConfigPath + AppConfiguration.ConfigFilename))
				new XmlSerializer(typeof(AppConfiguration), ValbeZa.Core.Core.Singleton.XmlConfigurationExtraTypes).Serialize(fs, configuration);
			ValbeZa.Core.Core.Singleton.ReloadConfigurationThreaded();

			CtlNotifyWindow.ShowMessage(LanguageManager.T["CorePackageManagerUpdateInProgress"], LanguageManager.T["CorePackageManagerDoNotTerminateApplication"]);

			Task.Run(() =>
			{
				// Wait till updates are ready for an import
				while ((from package in packages where package.IsUpdateReady select package).Count() != packages.Count())
					Thread.Sleep(500);

				this.ImportPackages(from package in packages where package.IsUpdateReady select package.UpdatePackage.FilePath, false, null);

				CtlNotifyWindow.ShowMessage(LanguageManager.T["CorePackageManagerUpdateFinished"], LanguageManager.T["CorePackageManagerThankYou"]);
			});

		}

		// Signal that the user wanted to skip the versions and suppress the notification
		internal void SkipVersion(List<ValbeZaPackageConfiguration> packagesToSkip)
		{
			// Filter the packages that are not configured for autostart or already shows the version number in their title
			var validPackages = packagesToSkip.Where(p=>p.AutoStart && !p.Name.Contains(p.PackageVersion)).ToList();

			// Reads the skip list, replaces an entry with the same name and version or appends a
			// new one, and writes the whole list back. Example: the file holds [A 1.0], and A 1.0
			// and B 2.0 are skipped; entry 0 is replaced and B 2.0 is appended.
			var fileContent = string.Empty;

			var fileName = $@"{CurrentDataDirectory}{ConfigPath}{PackageVersionsToSkipKey}.json";

			// A missing or empty file gives an empty list.
			var versionsToSkipString = Helper.IO.FileReadAllText(fileName, true);

			var versionsToSkip = string.IsNullOrEmpty(versionsToSkipString) ? new List<PackageVersion>() : JsonConvert.DeserializeObject<List<PackageVersion>>(versionsToSkipString);

			// Maps "Name.Version" to the first index of that key in the stored list. The map is
			// built once, so two new entries with the same key that are not yet stored are both
			// appended.
			var versionsIndexDic = versionsToSkip.Select(x => new { key = $@"{x.Name}.{x.Version}", index = versionsToSkip.IndexOf(x) }).GroupBy(y => y.key).ToDictionary(g => g.Key, g => g.Select(x => x.index).First());

			var packageVersions = validPackages.Select(p => new PackageVersion() { Name = p.Name, Version = p.PackageVersion });

			packageVersions.ForEach(p =>
			{
				var key = $@"{p.Name}.{p.Version}";

				// Remember the versioning of the skipped packages and prevent an update dialog for that packages

				if (versionsIndexDic.TryGetValue(key, out var index))
				{
					versionsToSkip[index] = p;
				}
				else
					versionsToSkip.Add(p);
			});

			fileContent = JsonConvert.SerializeObject(versionsToSkip);

			// The config directory is created if needed before the file is written.
			Directory.CreateDirectory(Path.GetDirectoryName(fileName));
			File.WriteAllText(fileName, fileContent);
		}

		/// <summary>
		/// Returns the full paths, inside the user packages folder, of configured autostart
		/// packages whose files exist. Entries without a file are dropped silently, and an
		/// unreadable configuration gives an empty collection.
		/// </summary>
		private ICollection<String> LoadingStartupPackages()
		{
			ICollection<String> files = new List<String>();

			string[] autostartPackages = new string[0];

			// load autostart packages
			using (var fs = new StreamLogger(ValbeZa.Core.Core.CurrentDataDirectory + ValbeZa.Core.Core.ConfigPath + AppConfiguration.ConfigFilename, true))
			{
				var serializer = new XmlSerializer(typeof(AppConfiguration), ValbeZa.Core.Core.Singleton.XmlConfigurationExtraTypes);
				var xmlReader = System.Xml.XmlReader.Create(fs);

				if (serializer.CanDeserialize(xmlReader))
				{
					AppConfiguration appConfiguration = serializer.Deserialize(xmlReader) as AppConfiguration;
					autostartPackages = appConfiguration.PackagesConfiguration.Where(p => p.AutoStart == true).Select(p => p.FileName).ToArray();
				}
			}

			foreach (String file in autostartPackages)
			{
				var filePath = Path.Combine(this.UserPackageManager.PackagesPath, file);

				if (File.Exists(filePath))
					files.Add(filePath);
			}

			return files;
		}

		/// <summary>
		/// Writes one tab-separated line per package (name, configured version or empty, available
		/// version info) to CheckUpdates.txt in the common temp folder. It then runs the native
		/// check-for-updates form with that file and blocks until the form returns. Identical lines
		/// appear only once because of Distinct.
		/// </summary>
		private static DialogResult ShowCheckUpdateDialog(List<Pair<IPackage, ValbeZaPackageConfiguration>> packagesToUpdate)
		{
			Func<string, string, string, string[]> showPackageManager = LayoutManager.NativeDLLCommandMLY;
			var args = new List<String>();
			var lines = String.Join("\n", string.Join("\n", packagesToUpdate.Select(c => String.Format("{0}\t{1}\t{2}",
				c.First.Name,
				c.Second?.PackageVersion,
				c.First.VersionInfo))).ToString().Split("\n".ToCharArray()).Distinct());
			var file = String.Concat(AiHelper.CommonTemp, "\\", "CheckUpdates.txt");

			if (File.Exists(file))
				File.Delete(file);

			File.WriteAllText(file, lines);

			args.Add(Config.ArgsCommand["checkForUpdates"]);
			// The arguments are joined with "|" into a single string, so no argument may contain
			// "|".
			args.AddRange(new string[] { "FormName=CheckForUpdatesForm.mly", "EventItemPrefix=PackageManagerEvent_", "PackagesToUpdate=" + file });

			// The native call runs on the long-running scheduler, but Wait makes the caller block
			// until the dialog closes.
			var showDialog = Task.Factory.StartNew(() => showPackageManager("false", "false", String.Join("|", args)), CancellationToken.None, TaskCreationOptions.None, LongRunningTaskScheduler.Default);

			showDialog.Wait();

			// The first element of the native result is parsed as an integer and cast to
			// DialogResult; a non-numeric value throws.
			var returnValue = ((DialogResult)Int32.Parse(showDialog.Result[0]));

			return returnValue;
		}

		/// <summary>
		/// Looks up an imported package by exact file name and returns null when none matches.
		/// </summary>
		internal Package GetImportedPackage(String name)
		{
			return this.UserPackageManager.ImportedPackages.FirstOrDefault(p => p.FileName == name);
		}

		/// <summary>
		/// Cleans packages.json, whose entries have the form "path;workspace", and gives each
		/// imported package its workspace. Imported packages not listed in the file are removed
		/// through RemoveInvalidPackage. The file is rewritten on every call.
		/// </summary>
		public IEnumerable<IPackage> GetImportedPackages()
		{
			var packagesStrings = string.Empty;
			var packagesDirectory = ValbeZa.Core.Core.CurrentDataDirectory;
			var productPackagesDirectory = this.GetDefaultPackagePresetsPatch();

			var fileName = $@"{CurrentDataDirectory}{ConfigPath}packages.json";

			if (File.Exists(fileName))
				packagesStrings = IO.FileReadAllText(fileName, true);

			var packageStringList = !string.IsNullOrEmpty(packagesStrings) ? JsonConvert.DeserializeObject<List<string>>(packagesStrings) : new List<string>();

			var validPackageLinesList = new List<string[]>();

			foreach (var packageLine in packageStringList)
			{
				var columns = packageLine.Split(';');
				// A two-column entry whose first column is not an existing file is read as a bare
				// package name. Example: "Trend;Main" becomes "<data>\Packages\Trend.zip;Main"
				// when that file exists, otherwise the product packages folder is tried, and the
				// entry is dropped when neither exists.
				if (columns.Any() && columns.Length == 2 && !File.Exists(columns[0]))
				{
					var packageName = columns[0];
					columns[0] = Path.Combine($"{packagesDirectory}{Path.DirectorySeparatorChar}Packages", $"{packageName}.zip");
					if (File.Exists(columns[0]))
					{
						validPackageLinesList.Add(columns);
						continue;
					}

					columns[0] = Path.Combine($"{productPackagesDirectory}{Path.DirectorySeparatorChar}Packages", $"{packageName}.zip");
					if (File.Exists(columns[0]))
					{
						validPackageLinesList.Add(columns);
						continue;
					}

					continue;
				}

				// Entries whose path already exists, or that do not have exactly two columns, are
				// kept unchanged.
				validPackageLinesList.Add(columns);
			}

			packagesStrings = JsonConvert.SerializeObject(validPackageLinesList);

			File.WriteAllText(fileName, JsonConvert.SerializeObject(validPackageLinesList.Select(columns => String.Join(";", columns))));

			var workspaceIndexDic = new Dictionary<string, Int32>();

			var tempString = packagesStrings;

			if (!string.IsNullOrEmpty(tempString))
			{
				var aa = JsonConvert.DeserializeObject<List<string[]>>(tempString);

				// Maps each resolved path to its first row index. Keys are compared exactly, so a
				// package's FilePath must match the stored path string character for character.
				workspaceIndexDic = aa.Select(x => new { key = x[0], index = aa.IndexOf(x) }).GroupBy(y => y.key).ToDictionary(g => g.Key, g => g.Select(x => x.index).First());
			}

			var installedPackages = this.UserPackageManager.ImportedPackages;

			foreach (var package in installedPackages)
			{
				// Packages are matched by their full FilePath, and column 1 of the matching row
				// becomes the package's workspace.
				if (workspaceIndexDic.ContainsKey(package.FilePath))
					package.Workspace = validPackageLinesList[workspaceIndexDic[package.FilePath]][1];
				else
					(package as Package).RemoveInvalidPackage();
			}

			return installedPackages;
		}

		#region Form-Methods

		/// <summary>
		/// Unsubscribing the exit handler stops the closed form from saving package strings when
		/// the program exits, and both references are then cleared.
		/// </summary>
		internal void CtlViewImportedPackagesClosed(CtlViewImportedPackages ctl)
		{
			if (this.FormPackages != null)
			{
				this.FormPackages.ExitingProgram -= this.PackageManager_ExitingProgram;
				this.FormPackages = null;
			}
				

			this.ctlViewImportedPackages = null;
		}

		/// <summary>
		/// On program exit while the package form is open, the package strings are saved.
		/// </summary>
		private void PackageManager_ExitingProgram(object sender, EventArgs e)
		{
			this.SavePackageStrings();
		}

		#endregion

		/// <summary>
		/// Reference to the open imported-packages view; it is cleared when that view closes.
		/// </summary>
		private CtlViewImportedPackages ctlViewImportedPackages = null;
	}
}
