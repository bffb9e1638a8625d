using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;

namespace ValbeZa.GuiManager
{
    /// <summary>
    /// The workspace files of the user's Workspaces folder, where the main window keeps its workspace (Default):
    /// the GUI manager's IWorkspaceManager.
    /// </summary>
    internal sealed class WorkspaceManager : IWorkspaceManager
    {
        private readonly ICore _core;
        private readonly FrmMainHost _mainWindow;

        public WorkspaceManager(ICore core, FrmMainHost mainWindow)
        {
            _core = core;
            _mainWindow = mainWindow;
            WorkspaceDirectory = Path.GetDirectoryName(mainWindow.WorkspacePath);
            WorkspaceDefault = FrmMainHost.DefaultWorkspaceName;
        }

        public event EventHandler WorkspacesChanged;
        public event EventHandler<WorkspaceSavingEventArgs> SavingStarted;
        public event EventHandler<WorkspaceSavingEventArgs> GuiSaved;
        public event EventHandler<WorkspaceSavingEventArgs> SavingFinished;
        public event EventHandler<WorkspaceRestoringEventArgs> RestoringStarted;
        public event EventHandler<WorkspaceRestoringEventArgs> GuiRestored;
        public event EventHandler<WorkspaceRestoringEventArgs> RestoringFinished;
        public event EventHandler<ClosingEventArgs> WorkspaceChanging;

        public string WorkspaceDirectory { get; set; }

        /// <summary>
        /// The workspace the main window saves and restores.
        /// </summary>
        public WorkspaceInfo Workspace
        {
            get { return new WorkspaceInfo(GetWorkspacePath(WorkspaceDefault)); }
        }

        public string WorkspaceDefault { get; set; }

        /// <summary>
        /// The workspace files of the directory and its sub-folders, by the folder they lie in.
        /// </summary>
        public ILookup<WorkspaceCategoryInfo, WorkspaceInfo> Workspaces
        {
            get
            {
                var files = Directory.Exists(WorkspaceDirectory)
                    ? Directory.GetFiles(WorkspaceDirectory, "*" + GlobalConstants.WorkspaceExtension, SearchOption.AllDirectories)
                    : new string[0];
                return files.Select(file => new WorkspaceInfo(file)).ToLookup(workspace => workspace.Category);
            }
        }

        public WorkspaceInfo GetWorkspaceByRelativePath(string workspacePath)
        {
            var path = GetWorkspacePath(workspacePath);
            return File.Exists(path) ? new WorkspaceInfo(path) : null;
        }

        public string GetWorkspacePath(string workspaceName)
        {
            return Path.Combine(WorkspaceDirectory, workspaceName + GlobalConstants.WorkspaceExtension);
        }

        public string GetTempWorkspacePath()
        {
            return Path.ChangeExtension(GetWorkspacePath(WorkspaceDefault), ".tmp");
        }

        /// <summary>
        /// The folder part of a workspace name; a workspace straight in the directory is in the default category.
        /// </summary>
        public string GetWorkspaceCategoryLocalized(string workspace)
        {
            var category = Path.GetDirectoryName(workspace ?? string.Empty);
            return string.IsNullOrEmpty(category) ? Properties.Resources.Str_WorkspaceManager_DefaultCategory : category;
        }

        public TotalWorkspaceItemStates Save(IWorkspaceItem root)
        {
            var guiStates = new Dictionary<IWorkspaceItem, WorkspaceItemState>();
            var pluginStates = new List<BaseWorkspaceItemState>();
            var args = new WorkspaceSavingEventArgs(guiStates, pluginStates);
            SavingStarted?.Invoke(this, args);
            var guiRoot = root.Save(guiStates);
            GuiSaved?.Invoke(this, args);
            pluginStates.AddRange(_core.Plugins.OfType<IPluginWorkspace>()
                                       .Select(p => p.SavePluginWorkspaceState(guiStates))
                                       .Where(state => state != null));
            SavingFinished?.Invoke(this, args);
            return new TotalWorkspaceItemStates { GuiRoot = guiRoot, PluginStates = pluginStates };
        }

        public void Save2Stream(TotalWorkspaceItemStates state, string categoryName, string workspaceName)
        {
            Write(state, GetWorkspacePath(Path.Combine(categoryName ?? string.Empty, workspaceName)));
            WorkspacesChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Save2Temp(TotalWorkspaceItemStates state)
        {
            Write(state, GetTempWorkspacePath());
        }

        /// <summary>
        /// The main window's state and sub-windows, then the plug-ins' states, as the main window restores its own.
        /// </summary>
        public void Restore(TotalWorkspaceItemStates state)
        {
            var states = new Dictionary<int, IWorkspaceItem>();
            var pluginStates = state.PluginStates ?? new List<BaseWorkspaceItemState>();
            var args = new WorkspaceRestoringEventArgs(states, pluginStates);
            RestoringStarted?.Invoke(this, args);
            MainHostHelper.RestoreMainWindow(_core, _mainWindow, _mainWindow.DockManager, state.GuiRoot, states);
            GuiRestored?.Invoke(this, args);
            foreach (var pluginState in pluginStates)
                (_core.GetPluginById(pluginState.PluginId) as IPluginWorkspace)?.RestorePluginState(pluginState, states);
            RestoringFinished?.Invoke(this, args);
        }

        public bool IsWorkspaceExists(string workspace)
        {
            return File.Exists(GetWorkspacePath(workspace));
        }

        /// <summary>
        /// The file reads as the main window's workspace.
        /// </summary>
        public bool IsWorkspaceFileValid(string workspacePath)
        {
            try
            {
                using (var reader = XmlReader.Create(workspacePath))
                    return FrmMainHost.CreateSerializer(Enumerable.Empty<Type>()).Deserialize(reader) is Workspace;
            }
            catch (Exception exception)
            {
                _core.Log?.InfoException("GuiManager", exception);
                return false;
            }
        }

        public bool IsTempFileExists()
        {
            return File.Exists(GetTempWorkspacePath());
        }

        public TotalWorkspaceItemStates LoadRootStateFromStream(string workspaceName)
        {
            return Read(GetWorkspacePath(workspaceName));
        }

        public TotalWorkspaceItemStates LoadRootStateFromTemp()
        {
            return Read(GetTempWorkspacePath());
        }

        public void DeleteWorkspace(string workspace)
        {
            File.Delete(GetWorkspacePath(workspace));
            WorkspacesChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Fetches the file at the address as the named workspace; null when it can't be fetched.
        /// </summary>
        public async Task<string> DownloadWorkspaceAsync(string workspaceName, string uri, bool setDefault)
        {
            var path = GetWorkspacePath(workspaceName);
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                using (var client = new WebClient())
                    await client.DownloadFileTaskAsync(uri, path);
            }
            catch (WebException exception)
            {
                _core.Log?.InfoException("GuiManager", exception);
                return null;
            }

            if (setDefault)
                WorkspaceDefault = workspaceName;
            WorkspacesChanged?.Invoke(this, EventArgs.Empty);
            return path;
        }

        /// <summary>
        /// A broker's workspace comes from the maker's signed-in service, which isn't here: none.
        /// </summary>
        public Task<string> DownloadBrokerWorkspaceAsync(string brokerName, bool setDefault)
        {
            return Task.FromResult<string>(null);
        }

        /// <summary>
        /// A broker's skin and workspace resources come from the maker's signed-in service, which isn't here: none.
        /// </summary>
        public Task<string> DownloadMissingResourcesAsync(ValbeZaBrokerConfiguration brokerConfiguration, string datafeedName, bool isConnectAction, bool applySkin = false)
        {
            return Task.FromResult<string>(null);
        }

        private static XmlSerializer CreateSerializer(IEnumerable<Type> stateTypes)
        {
            var types = new[] { typeof(MainHostWorkspaceState) }
                .Concat(BaseWorkspaceItemState.RegisteredTypes ?? new Type[0])
                .Concat(stateTypes)
                .Distinct()
                .ToArray();
            return new XmlSerializer(typeof(TotalWorkspaceItemStates), types);
        }

        private static void Write(TotalWorkspaceItemStates state, string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var writer = XmlWriter.Create(path, new XmlWriterSettings { Indent = true }))
                CreateSerializer((state.PluginStates ?? new List<BaseWorkspaceItemState>()).Select(s => s.GetType())).Serialize(writer, state);
        }

        private static TotalWorkspaceItemStates Read(string path)
        {
            using (var reader = XmlReader.Create(path))
                return (TotalWorkspaceItemStates)CreateSerializer(Enumerable.Empty<Type>()).Deserialize(reader);
        }

        public void Dispose()
        {
        }
    }
}
