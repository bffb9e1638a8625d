/*
 * Asks for the category and workspace to save under, and whether to start from the default
 * workspace. The lookup constructor fills the category list with the lookup's keys and the
 * workspace list with every workspace of every group. It then preselects the entries whose text
 * matches the names passed in. The properties read the choices back as strings, giving an empty
 * string when nothing is selected. Save closes the parent window, and Cancel carries
 * DialogResult.Cancel from the designer. The caller reads the properties once the window is
 * closed.
 */
#region Using declarations
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
#endregion

namespace ValbeZa.GuiManager
{
	/// <summary>
	/// Control to ask the user for the name of the new workspace.
	/// </summary>
	public class CtrSaveWorkspace : AlroniaBaseUserControl
	{
        #region Public Properties

        /// <summary>
        /// Returns the selected item's ToString(), which is the same text the constructor compared
        /// to preselect it.
        /// </summary>
        public string SelectedWorkspace
        {
            get
            {
                if (cbxWorkspaces.SelectedItem == null)
                    return String.Empty;

                return cbxWorkspaces.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Like SelectedWorkspace, but for the category list; it returns an empty string when
        /// nothing is selected.
        /// </summary>
        public string SelectedCategory
        {
            get
            {
                if (cbxCategory.SelectedItem == null)
                    return String.Empty;

                return cbxCategory.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Gets/sets whether the textbox for new workspaces should be shown.
        /// </summary>
        private bool ShowNewWorkspace
        {
            // Backed by a field that starts as false, so OnLoad sets the workspace list to
            // DropDownList.
            get { return _showNewWorkspace; }
            set { _showNewWorkspace = value; }
        }

			/// <summary>
			/// Reads the checkbox live, so it reflects whatever state the box has when the caller
			/// asks.
			/// </summary>
			public bool CreateWorkspaceFromDefault
			{
				get { return chbCreateFromDefault.Checked; }
			}
        #endregion

        #region Fields

        /// <summary>
        /// Should the textbox for new workspaces be shown?
        /// </summary>
        private bool _showNewWorkspace = false; // This is deactivated at the moment because we are currently changing the workspace BEFORE saving it...

        /// <summary>
        /// Workspaces and categories offered in the dropdowns.
        /// </summary>
        private readonly List<WorkspaceInfo> _newWorkspaces = new List<WorkspaceInfo>();
        /// <summary>
        /// Holds the lookup keys in the lookup's order; the constructor adds each one to the
        /// category list.
        /// </summary>
        private readonly List<WorkspaceCategoryInfo> _newCategories = new List<WorkspaceCategoryInfo>();

        private IContainer components;
        private AlroniaComboBox cbxWorkspaces;
        private NButton btnSave;
        private NButton btnCancel;
        private AlroniaComboBox cbxCategory;
        private Label lblWorkspace;
        private Label lblCategory;
        /// <summary>
        /// Internal, so code in the same assembly can set or read the checkbox directly.
        /// </summary>
        internal AlroniaCheckBox chbCreateFromDefault;
        private TableLayoutPanel tblMain;
        private TableLayoutPanel tblButtons;
        #endregion

        #region Constructors

        /// <summary>
        /// Construcutor, for Engine usage
        /// </summary>
        public CtrSaveWorkspace()
        {
            ///
            /// This call is required by the Windows.Forms Designer.
            /// 
            InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="currentWorkspace">Current selected workspace</param>
        /// <param name="currentCategory">Current selected category</param>
        /// <param name="workspaces">Useable workspaces</param>
        public CtrSaveWorkspace(string currentWorkspace, string currentCategory, ILookup<WorkspaceCategoryInfo, WorkspaceInfo> workspaces)
            : this()
        {
            // Remember the categories and the workspaces.
            _newCategories.AddRange(workspaces.Select(x => x.Key));
            // Flattens every group, so the workspace list is not filtered by category. For a
            // lookup {A: [w1, w2], B: [w3]} the lists become A, B and w1, w2, w3.
            _newWorkspaces.AddRange(workspaces.SelectMany(x => x));

            // Fill the dropdowns.
            foreach (var category in _newCategories)
                cbxCategory.Items.Add(category);

            foreach (var workspace in _newWorkspaces)
                cbxWorkspaces.Items.Add(workspace);

            // Select the current category and workspace.
            cbxCategory.SelectedItem = _newCategories.FirstOrDefault(c => c.ToString() == currentCategory);
            // The first workspace whose text matches wins. With no match the selection is null and
            // SelectedWorkspace returns an empty string.
            cbxWorkspaces.SelectedItem = _newWorkspaces.FirstOrDefault(w => w.ToString() == currentWorkspace);
        }
        #endregion

        #region Methods
        
        /// <summary>
        /// Loads the control and initializes all data.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // With DropDownList only the listed workspaces can be picked; DropDown would also
            // accept typed text.
            base.OnLoad(e);

            // Allow the input of new workspaces if requested.
            cbxWorkspaces.DropDownStyle = ShowNewWorkspace ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Handles the click event of the save button.
        /// </summary>
        private void OnSaveButtonClick(object sender, EventArgs e)
        {
            // Close the dialog.
            ParentContentWindow.Close();
        }
        #endregion

        #region Overrides of Control

        /// <summary>
        /// Dispose the control.
        /// </summary>
        /// <param name="disposing"><value>true</value> To clean up both managed and unmanaged resources. Otherwise, <value>false</value> to clean up only the unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose and only when it exists,
            // then lets the base class finish.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.tblMain = new TableLayoutPanel();
            this.lblCategory = new Label();
            this.cbxCategory = new AlroniaComboBox();
            this.lblWorkspace = new Label();
            this.cbxWorkspaces = new AlroniaComboBox();
            this.chbCreateFromDefault = new AlroniaCheckBox();
            this.tblButtons = new TableLayoutPanel();
            this.btnSave = new NButton();
            this.btnCancel = new NButton();
            this.tblMain.SuspendLayout();
            this.tblButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblMain
            // 
            this.tblMain.ColumnCount = 2;
            this.tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblMain.Controls.Add(this.lblCategory, 0, 0);
            this.tblMain.Controls.Add(this.cbxCategory, 1, 0);
            this.tblMain.Controls.Add(this.lblWorkspace, 0, 1);
            this.tblMain.Controls.Add(this.cbxWorkspaces, 1, 1);
            this.tblMain.Controls.Add(this.chbCreateFromDefault, 0, 2);
            this.tblMain.Controls.Add(this.tblButtons, 0, 3);
            this.tblMain.SetColumnSpan(this.chbCreateFromDefault, 2);
            this.tblMain.SetColumnSpan(this.tblButtons, 2);
            this.tblMain.Dock = DockStyle.Fill;
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 4;
            this.tblMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tblMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tblMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tblMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tblMain.TabIndex = 0;
            // 
            // lblCategory
            // 
            this.lblCategory.Anchor = AnchorStyles.Left;
            this.lblCategory.AutoSize = true;
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Text = "Category:";
            // 
            // cbxCategory
            // 
            this.cbxCategory.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.cbxCategory.Name = "cbxCategory";
            this.cbxCategory.TabIndex = 0;
            // 
            // lblWorkspace
            // 
            this.lblWorkspace.Anchor = AnchorStyles.Left;
            this.lblWorkspace.AutoSize = true;
            this.lblWorkspace.Name = "lblWorkspace";
            this.lblWorkspace.Text = "Workspace:";
            // 
            // cbxWorkspaces
            // 
            this.cbxWorkspaces.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.cbxWorkspaces.Name = "cbxWorkspaces";
            this.cbxWorkspaces.TabIndex = 1;
            // 
            // chbCreateFromDefault
            // 
            this.chbCreateFromDefault.Anchor = AnchorStyles.Left;
            this.chbCreateFromDefault.AutoSize = true;
            this.chbCreateFromDefault.Name = "chbCreateFromDefault";
            this.chbCreateFromDefault.TabIndex = 2;
            this.chbCreateFromDefault.Text = "Create from default workspace";
            // 
            // tblButtons
            // 
            this.tblButtons.ColumnCount = 3;
            this.tblButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblButtons.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tblButtons.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tblButtons.Controls.Add(this.btnSave, 1, 0);
            this.tblButtons.Controls.Add(this.btnCancel, 2, 0);
            this.tblButtons.Dock = DockStyle.Bottom;
            this.tblButtons.AutoSize = true;
            this.tblButtons.Name = "tblButtons";
            this.tblButtons.RowCount = 1;
            this.tblButtons.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tblButtons.TabIndex = 3;
            // 
            // btnSave
            // 
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(84, 26);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.OnSaveButtonClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(84, 26);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            // 
            // CtrSaveWorkspace
            // 
            this.Controls.Add(this.tblMain);
            this.Name = "CtrSaveWorkspace";
            this.Size = new Size(360, 140);
            this.tblButtons.ResumeLayout(false);
            this.tblMain.ResumeLayout(false);
            this.tblMain.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
