/*
 * A read-only grid reporting, for one package, each storage item by id and what the import did to
 * it. The rows are filled once in the constructor from the package passed in, so the view does not
 * follow later changes to that package.
 */
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;

namespace ValbeZa.Core.Packages.Controls
{
	internal class CtlViewImportedFiles : AlroniaBaseUserControl
	{
	    #region Private variables
        private System.ComponentModel.IContainer components;
		private AlroniaDataGridView dgvImportedFiles;
		private DataGridViewTextBoxColumn colFile;
	    private DataGridViewTextBoxColumn colAction;	    
		#endregion

		#region Constructor
			
		public CtlViewImportedFiles(ICore core, Package package)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		    // With automatic columns off, the grid keeps just the File and Action columns.
		    dgvImportedFiles.AutoGenerateColumns = false;
		    PopulatePackagingReport(core, package);
		}
		#endregion
		
		#region >> PopulatePackagingReport <<
	    private void PopulatePackagingReport(ICore core, Package package)
	    {
	        // One row per storage item, in the package's order.
	        foreach (var item in package.StorageItemStates)
	        {
	            var imported = item as ImporterPackageItem;
	            // Items that are not ImporterPackageItem get an empty Action cell.
	            dgvImportedFiles.Rows.Add(item.Id, imported == null ? null : ActionText(imported.Action));
	        }
        }

		#endregion
        #region >> ActionText <<
	    /// <summary>
	    /// Created and Replaced have their own texts; every other action value is shown as Patched.
	    /// </summary>
	    private static string ActionText(ImporterPackageItem.FileAction action)
	    {
	        switch (action)
	        {
	            case ImporterPackageItem.FileAction.Created:
	                return Properties.Resources.Str_CtlViewImportedFiles_Action2String_Created;
	            case ImporterPackageItem.FileAction.Replaced:
	                return Properties.Resources.Str_CtlViewImportedFiles_Action2String_Replaced;
	            default:
	                return Properties.Resources.Str_CtlViewImportedFiles_Action2String_Patched;
	        }
	    }

        #endregion

		#region >> Dispose <<

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the components container when it has been assigned.
			if( disposing && components != null)
				components.Dispose();
		
			base.Dispose( disposing );
		}

		#endregion

		#region >> InitializeComponent <<

		private void InitializeComponent()
		{
		    dgvImportedFiles = new AlroniaDataGridView();
		    colFile = new DataGridViewTextBoxColumn { Name = "colFile", HeaderText = "File", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
		    colAction = new DataGridViewTextBoxColumn { Name = "colAction", HeaderText = "Action" };
		    ((System.ComponentModel.ISupportInitialize)dgvImportedFiles).BeginInit();
		    SuspendLayout();

		    dgvImportedFiles.AllowUserToAddRows = false;
		    dgvImportedFiles.AllowUserToDeleteRows = false;
		    dgvImportedFiles.ReadOnly = true;
		    dgvImportedFiles.RowHeadersVisible = false;
		    dgvImportedFiles.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		    dgvImportedFiles.Dock = DockStyle.Fill;
		    dgvImportedFiles.Columns.AddRange(new DataGridViewColumn[] { colFile, colAction });

		    Controls.Add(dgvImportedFiles);
		    Name = "CtlViewImportedFiles";
		    Size = new System.Drawing.Size(500, 300);
		    ((System.ComponentModel.ISupportInitialize)dgvImportedFiles).EndInit();
		    ResumeLayout(false);
		}

		#endregion
	}
}
