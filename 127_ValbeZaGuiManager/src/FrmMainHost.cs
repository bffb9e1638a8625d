using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Nevron.UI.WinForm.Docking;
using ValbeZa.GuiManager.Properties;
using ValbeZa.GuiManager.StatusBar;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager
{
    /// <summary>
    /// The main window: the main menu, the document area of the workspace items and the status bar.
    /// Closing it raises GuiClosing and saves the workspace, which the next start restores.
    /// </summary>
    public class FrmMainHost : WorkspaceBaseForm
    {
        private const int WorkspaceVersion = 1;
        private const string DefaultWorkspaceName = "Default";

        private readonly GuiManager _guiManager;
        private readonly ICore _core;
        private readonly MenuStrip _mainMenu;
        private readonly NDockManager _dockManager;
        private readonly AlroniaStatusBar _statusBar;

        public FrmMainHost(GuiManager guiManager, ICore core)
        {
            _guiManager = guiManager;
            _core = core;

            Text = core.Description;
            StartPosition = FormStartPosition.Manual;
            WorkspaceLocation = new Point(50, 50);
            WorkspaceSize = new Size(1024, 700);

            _dockManager = new NDockManager { Form = this };
            _mainMenu = CreateMainMenu();
            _statusBar = new AlroniaStatusBar(core);

            Controls.Add(_mainMenu);
            Controls.Add(_statusBar);
            MainMenuStrip = _mainMenu;
        }

        internal MenuStrip MainMenu
        {
            get { return _mainMenu; }
        }

        internal NDockManager DockManager
        {
            get { return _dockManager; }
        }

        internal AlroniaStatusBar StatusBar
        {
            get { return _statusBar; }
        }

        /// <summary>
        /// The workspace file, in the Workspaces folder of the user directory.
        /// </summary>
        internal string WorkspacePath
        {
            get { return Path.Combine(_core.GetUserDirectory(), "Workspaces", DefaultWorkspaceName + GlobalConstants.WorkspaceExtension); }
        }

        /// <summary>
        /// Menu items of plug-ins that are not loaded stay out.
        /// </summary>
        private MenuStrip CreateMainMenu()
        {
            var menu = new MenuStrip { Dock = DockStyle.Top };

            var file = new ToolStripMenuItem("&File");
            if (_core.BackupManager != null)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_BackupMenuItem, null, (s, e) => _core.BackupManager.MakeBackup(BackupType.Data)));
            if (_core.LicenseValidator != null)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_InitMainMenu_Licensing, null, (s, e) => _core.LicenseValidator.ShowLicensesWindow()));
            if (_core.InstrumentManager != null)
                file.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_MarketsAndMappings, null, (s, e) => ShowInstrumentManager()) { Name = MainMenuItems.MenuInstrumentMarketsAndMappings.ToString() });
            if (file.DropDownItems.Count > 0)
                file.DropDownItems.Add(new ToolStripSeparator());
            file.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_msg12, null, (s, e) => Close()) { ToolTipText = Resources.FrmMainHost_msg13 });
            menu.Items.Add(file);
            if (_core.TradingManager != null)
                menu.Items.Add(TradingMenu.Create(_core));

            return menu;
        }

        /// <summary>
        /// Opens the instrument manager's window (instruments, lists, import).
        /// </summary>
        private void ShowInstrumentManager()
        {
            var escort = _core.InstrumentManager.CreateInstrumentListEscort(false);
            _guiManager.CreateWindow(escort, CommonUiComponentTypesIds.InstrumentMarketsAndMappings, new CreateWindowSettings(), this)?.Show();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.Cancel)
                return;

            if (!_guiManager.RaiseGuiClosing())
            {
                e.Cancel = true;
                return;
            }

            try
            {
                SaveWorkspace();
            }
            catch (Exception exception)
            {
                _core.Log?.InfoException("GuiManager", exception);
            }
        }

        /// <summary>
        /// Writes the main window and the plug-ins' states to the workspace file.
        /// </summary>
        internal void SaveWorkspace()
        {
            var guiStates = new Dictionary<IWorkspaceItem, WorkspaceItemState>();
            var workspace = new Workspace
            {
                Version = WorkspaceVersion,
                GuiItem = MainHostHelper.SaveMainWindowItems<MainHostWorkspaceState>(this, _dockManager, guiStates),
                PluginItems = _core.Plugins.OfType<IPluginWorkspace>()
                                   .Select(p => p.SavePluginWorkspaceState(guiStates))
                                   .Where(state => state != null)
                                   .ToList()
            };

            Directory.CreateDirectory(Path.GetDirectoryName(WorkspacePath));
            using (var writer = XmlWriter.Create(WorkspacePath, new XmlWriterSettings { Indent = true }))
                CreateSerializer(workspace.PluginItems.Select(state => state.GetType())).Serialize(writer, workspace);
        }

        /// <summary>
        /// Restores the workspace saved last; a file that can't be read is reported and the default
        /// (empty) workspace is used.
        /// </summary>
        internal void RestoreWorkspace()
        {
            if (!File.Exists(WorkspacePath))
                return;

            Workspace workspace;
            try
            {
                using (var reader = XmlReader.Create(WorkspacePath))
                    workspace = (Workspace)CreateSerializer(Enumerable.Empty<Type>()).Deserialize(reader);
            }
            catch (Exception exception)
            {
                _core.Log?.InfoException("GuiManager", exception);
                if (!_core.CommandLineArgs.NoErrors &&
                    System.Windows.Forms.MessageBox.Show(Resources.FrmMainHost_msg44, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    throw new CloseApplicationException(Resources.FrmMainHost_msg44);
                return;
            }

            var states = new Dictionary<int, IWorkspaceItem>();
            MainHostHelper.RestoreMainWindow(_core, this, _dockManager, workspace.GuiItem, states);

            foreach (var state in workspace.PluginItems ?? new List<BaseWorkspaceItemState>())
                (_core.GetPluginById(state.PluginId) as IPluginWorkspace)?.RestorePluginState(state, states);
        }

        private static XmlSerializer CreateSerializer(IEnumerable<Type> stateTypes)
        {
            var types = new[] { typeof(MainHostWorkspaceState) }
                .Concat(BaseWorkspaceItemState.RegisteredTypes ?? new Type[0])
                .Concat(stateTypes)
                .Distinct()
                .ToArray();

            return new XmlSerializer(typeof(Workspace), types);
        }
    }
}
