/*
 * A workspace view listing the imported packages with name, version and workspace, one grid row
 * per package with the package in its Tag. A context menu offers five commands, all dispatched by
 * Any_ItemClick: updates, create product, products, import and delete. Each dialog opens modally
 * through ShowDialog, which disposes the window afterwards. Clicking a package name opens the
 * report of its imported files. Actions that change packages rebuild the grid through
 * UpdatePackages, and closing the view notifies the package manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.Core.Packages.Controls
{
	#region CtlImportedPackages

	/// <summary>
	/// The import dialog. Also used to manage the ValbeZa addons
	/// </summary>
	internal class CtlViewImportedPackages : AlroniaBaseUserControl,IWorkspaceItem,ICaptionProvider
	{
	    #region Private variables
        /// <summary>
        /// Source of the imported packages, their configurations and Core; it is also told when
        /// this view closes.
        /// </summary>
        private readonly PackageManager _packageManager;
		/// <summary>
		/// Set after the first OnLoad so a later load does not list again; later refreshes come
		/// from the commands through UpdatePackages.
		/// </summary>
		private bool _initialized;
	    private System.ComponentModel.IContainer components;
	    private Nevron.UI.WinForm.Controls.NContextMenu contextMenu;
	    private Nevron.UI.WinForm.Controls.NCommand command1;
	    private Nevron.UI.WinForm.Controls.NCommand command2;
	    private Nevron.UI.WinForm.Controls.NCommand command3;
	    private Nevron.UI.WinForm.Controls.NCommand command4;
	    private AlroniaDataGridView dgvImportedPackages;
	    private DataGridViewTextBoxColumn textBoxColumn1;
	    private DataGridViewTextBoxColumn textBoxColumn2;
	    private DataGridViewTextBoxColumn textBoxColumn3;
	    private Nevron.UI.WinForm.Controls.NCommand command5;
	    private AlroniaDataGridViewLinkColumn linkColumn1;
	    private AlroniaDataGridViewLinkColumn linkColumn2;
        private DataGridViewDisableButtonColumn buttonColumn;
	    private AlroniaDataGridViewLinkColumn linkColumn3;
	    #endregion

	    #region Constructor
        public CtlViewImportedPackages(PackageManager manager, ViewImportedPackagesWorkspaceItemState state)
		{
			_packageManager = manager;

		    MouseDown += UcDoubleBuffer_MouseDown;

			//
			// Windows-Formular-Designer-Unterstützung
			//
			InitializeComponent();
		}

		#endregion

		#region >> OnLoad <<

		/// <summary>
		/// Loading the Import Packages Page
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (!_initialized)
				UpdatePackages();
			_initialized = true;
		}
		#endregion

        #region >> UpdatePackages <<
        /// <summary>
        /// Lists the imported packages again: name, version and the workspace each went into.
        /// </summary>
        public void UpdatePackages()
        {
            // Rebuilt from scratch on each call. A null version gives an empty cell, and the
            // workspace is shown only for packages of the concrete Package type.
            dgvImportedPackages.Rows.Clear();
            foreach (var package in _packageManager.GetImportedPackages())
                dgvImportedPackages.Rows[dgvImportedPackages.Rows.Add(package.Name, package.Version?.ToString(), (package as Package)?.Workspace)].Tag = package;
        }

        /// <summary>
        /// The update window: the imported packages with their versions, each beside its configuration.
        /// </summary>
        private void ShowUpdates()
        {
            // Each package is matched to its configuration by file name.
            var configurations = _packageManager.PackagesConfiguration;
            // When no configuration matches, a new one is built from the package's file name, name
            // and update address. It is handed to the dialog but not added to
            // PackagesConfiguration here.
            var packages = _packageManager.GetImportedPackages()
                .Select(p => new Pair<IPackage, ValbeZaPackageConfiguration>(p, configurations.FirstOrDefault(c => c.FileName == p.FileName) ?? new ValbeZaPackageConfiguration { FileName = p.FileName, Name = p.Name, UpdateUrl = p.UpdateUrl }))
                .ToList();
            // The dialog is modal, so the list is rebuilt only after it closes, picking up
            // whatever it changed.
            ShowDialog(new CtlUpdatePackages(_packageManager, packages), "Package Updates");
            UpdatePackages();
        }

        private void ShowDialog(IControl control, string title)
        {
            // The using disposes the window once ShowModal returns; the hosting form is its owner.
            using (var window = _packageManager.Core.GuiManager.CreateWindow(control, title, new CreateWindowSettings(), FindForm()))
                window.ShowModal();
        }
		#endregion

        #region IWorkspaceItem Members

        public IEnumerable<IWorkspaceItem> SubItems
        {get{return null;}}

        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            // Returns no state, so the workspace saves nothing for this view.
            return null;
        }
        #endregion 

        #region >> OnClosed + WorkspaceItemState Definition <<

        /// <summary>
        /// The closed view leaves the package manager, so the next open makes a new one.
        /// </summary>
        public override void OnClosed()
		{
            base.OnClosed();
            // The base close runs first, then the manager drops this instance.
            _packageManager.CtlViewImportedPackagesClosed(this);
		}
        #endregion

        #region >> CaptionProvider <<

        public bool IsDefaultCaption
        {get{return true;} set {}}

        public string DefaultCaption
        {get{return null;}}

        #endregion

        #region >> DgvImportedPackages_CellContentClick <<
        /// <summary>
        /// A package's name opens the report of the files its import wrote.
        /// </summary>
        private void DgvImportedPackages_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row −1) and clicks outside the package column are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex != textBoxColumn1.Index)
                return;
            // Only a concrete Package opens the report, since CtlViewImportedFiles reads its
            // storage items.
            var package = dgvImportedPackages.Rows[e.RowIndex].Tag as Package;
            if (package != null)
                ShowDialog(new CtlViewImportedFiles(_packageManager.Core, package), Properties.Resources.Str_CtlShowImportedFilesWnd_Title);
        }

		#endregion
        #region >> DgvImportedPackages_SelectionChanged <<
        private void DgvImportedPackages_SelectionChanged()
        {
            // Delete package is usable only while exactly one row is selected.
            command5.Enabled = SelectedCell() != null;
		}
		#endregion

        #region >> DgvImportedPackages_CellBeginEdit <<

        private void DgvImportedPackages_CellBeginEdit()
        {

        }
        #endregion
        #region >> DgvImportedPackages_CellValueChanged <<
        private static void DgvImportedPackages_CellValueChanged(string a)
        {
        }
        #endregion

        #region >> UcDoubleBuffer_MouseDown <<

        private void UcDoubleBuffer_MouseDown(object sender, MouseEventArgs e)
        {
		}
        #endregion

        #region >> CurrentCell / SelectedCell <<

        private DataGridViewCell SelectedCell()
        {
            // MultiSelect is off, so at most one row can be selected; the assert only runs in
            // debug builds.
            Debug.Assert(dgvImportedPackages.SelectedRows.Count <= 1);
            if (dgvImportedPackages.SelectedRows.Count != 1)
                return null;

			// The current cell's OwningRow is what the delete command reads the package from.
			return dgvImportedPackages.CurrentCell;
		}

        #endregion

        #region >> ContextMenu_Opening <<

        private void ContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // Recomputed just before the menu shows, so Delete package matches the selection at
            // that moment.
            DgvImportedPackages_SelectionChanged();
        }

        #endregion
        #region >> BtnCreateProduct_Click <<

        private void BtnCreateProduct_Click()
        {
            // The package list is not refreshed after this dialog.
            ShowDialog(new CtlCreateProduct(_packageManager.Core), Properties.Resources.Str_CtlCreateProduct_Title);
        }

        #endregion
        #region >> BtnProducts_Click <<

        private void BtnProducts_Click()
        {
            // Opens the products view modally; it loads its own list when shown.
            ShowDialog(new CtlProducts(_packageManager.Core), Properties.Resources.Str_CtlProducts_Title);
        }

        #endregion

        #region >> BtnSetupImportFiles_Click <<

        private void BtnSetupImportFiles_Click()
        {
        }
        #endregion

        #region >> UriPluginsRedirect <<
	    private Uri UriPluginsRedirect() =>
            null;

        #endregion
        #region >> BtnOpenImportFile_Click <<

        /// <summary>
        /// Imports the package files the user picks, then lists the packages again.
        /// </summary>
        private async void BtnOpenImportFile_Click()
        {
            // The names are copied out before the dialog is disposed at the end of the using.
            string[] files;
            // Only .zip files are offered; the filter label comes from LanguageManager.
            using (var dialog = new OpenFileDialog { Filter = LanguageManager.T["ArchiveFile"] + "|*.zip", Multiselect = true })
            {
                if (dialog.ShowDialog(FindForm()) != DialogResult.OK)
                    return;
                files = dialog.FileNames;
            }
            // The import is awaited, so the list is rebuilt only after every picked file has been
            // processed.
            await _packageManager.ImportPackagesAsync(files);
            // The view may have been closed during the import. Otherwise, BeginInvoke queues the
            // rebuild on the control's UI thread.
            if (!IsDisposed)
                BeginInvoke(new Action(UpdatePackages));
        }
        #endregion

        #region >> BtnDeletePackage_Click <<

        /// <summary>
        /// Takes the selected package off the imported packages.
        /// </summary>
        private void BtnDeletePackage_Click()
        {
            // Without exactly one selected row nothing is removed.
            var cell = SelectedCell();
            if (cell == null || !DgvImportedPackages_Verify())
                return;
            ((IPackage)cell.OwningRow.Tag).Remove();
            // Saved after Remove, and the grid is then rebuilt from the manager's list.
            _packageManager.SavePackageStrings();
            UpdatePackages();
        }
        #endregion

        #region >> DgvImportedPackages_Verify <<

        private bool DgvImportedPackages_Verify() =>
            true;

        #endregion
        #region >> TlpImportedPackages_KeyUp <<
        private void TlpImportedPackages_KeyUp(object sender, KeyEventArgs e)
        {
            // The Delete key runs the same path as the Delete package command.
            if (e.KeyCode == Keys.Delete)
                BtnDeletePackage_Click();
        }

        #endregion
        #region >> Any_ItemClick <<
        private void Any_ItemClick(object a, Nevron.UI.WinForm.Controls.CommandEventArgs b)
        {
            // The sender is compared by identity with each command; a sender matching none of them
            // does nothing.
            if (a == command1)
                ShowUpdates();
            else if (a == command2)
                BtnCreateProduct_Click();
            else if (a == command3)
                BtnProducts_Click();
            else if (a == command4)
                BtnOpenImportFile_Click();
            else if (a == command5)
                BtnDeletePackage_Click();
		}
        #endregion

        #region >> Dispose <<

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
            // components holds the context menu's designer resources.
            if (disposing && components != null)
                components.Dispose();
        
			base.Dispose( disposing );
		}

		#endregion

        #region >> InitializeComponent <<

        /// <summary>
        /// Every command is wired to Any_ItemClick and added to the grid's context menu, so the
        /// menu is the only way to reach them apart from the Delete key and name clicks.
        /// </summary>
        private void InitializeComponent()
		{
            components = new Container();
            contextMenu = new Nevron.UI.WinForm.Controls.NContextMenu();
            command1 = new Nevron.UI.WinForm.Controls.NCommand("Updates...");
            command2 = new Nevron.UI.WinForm.Controls.NCommand("Create product...");
            command3 = new Nevron.UI.WinForm.Controls.NCommand("Products...");
            command4 = new Nevron.UI.WinForm.Controls.NCommand("Import package...");
            command5 = new Nevron.UI.WinForm.Controls.NCommand("Delete package");
            dgvImportedPackages = new AlroniaDataGridView();
            textBoxColumn1 = new DataGridViewTextBoxColumn { Name = "colName", HeaderText = "Package", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
            textBoxColumn2 = new DataGridViewTextBoxColumn { Name = "colVersion", HeaderText = "Version" };
            textBoxColumn3 = new DataGridViewTextBoxColumn { Name = "colWorkspace", HeaderText = "Workspace" };
            ((ISupportInitialize)dgvImportedPackages).BeginInit();
            SuspendLayout();

            foreach (var command in new[] { command1, command2, command3, command4, command5 })
            {
                command.Executed += Any_ItemClick;
                contextMenu.Commands.Add(command);
            }
            contextMenu.Opening += ContextMenu_Opening;

            dgvImportedPackages.AllowUserToAddRows = false;
            dgvImportedPackages.AllowUserToDeleteRows = false;
            dgvImportedPackages.ReadOnly = true;
            dgvImportedPackages.MultiSelect = false;
            dgvImportedPackages.RowHeadersVisible = false;
            dgvImportedPackages.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvImportedPackages.Dock = DockStyle.Fill;
            dgvImportedPackages.Columns.AddRange(new DataGridViewColumn[] { textBoxColumn1, textBoxColumn2, textBoxColumn3 });
            dgvImportedPackages.ContextMenuStrip = contextMenu;
            dgvImportedPackages.KeyUp += TlpImportedPackages_KeyUp;
            dgvImportedPackages.SelectionChanged += (s, e) => DgvImportedPackages_SelectionChanged();
            dgvImportedPackages.CellContentClick += DgvImportedPackages_CellContentClick;

            Controls.Add(dgvImportedPackages);
            Name = "CtlViewImportedPackages";
            Size = new System.Drawing.Size(600, 350);
            ((ISupportInitialize)dgvImportedPackages).EndInit();
            ResumeLayout(false);
		}
       

        #endregion
    }

    #endregion
}
