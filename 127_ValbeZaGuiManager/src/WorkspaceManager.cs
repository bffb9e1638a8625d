using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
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

        public TotalWorkspaceItemStates Save(IWorkspaceItem root) { throw NotCalled(); }

        public void Save2Stream(TotalWorkspaceItemStates state, string categoryName, string workspaceName) { throw NotCalled(); }

        public void Save2Temp(TotalWorkspaceItemStates state) { throw NotCalled(); }

        public void Restore(TotalWorkspaceItemStates state) { throw NotCalled(); }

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

        public TotalWorkspaceItemStates LoadRootStateFromStream(string workspaceName) { throw NotCalled(); }

        public TotalWorkspaceItemStates LoadRootStateFromTemp() { throw NotCalled(); }

        public void DeleteWorkspace(string workspace) { throw NotCalled(); }

        public Task<string> DownloadWorkspaceAsync(string workspaceName, string uri, bool setDefault) { throw NotCalled(); }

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

        /// <summary>
        /// The main window saves and restores its own workspace; nothing calls the manager's save, restore, stream,
        /// delete or download members, so they throw, as the chart's uncalled members do.
        /// </summary>
        private static NotSupportedException NotCalled()
        {
            return new NotSupportedException("The main window saves and restores its own workspace.");
        }

        public void Dispose()
        {
        }
    }
}
