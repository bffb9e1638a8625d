/*
 * Wizard page for a new strategy: a name box over a grid of input parameters. The grid is bound to
 * StrategyParameters.InputParameters, so edits land directly in the shared Parameters object.
 * ValidateInput combines the name rules with Helper.CheckInputParameters and drives OK's enabled
 * state on name changes and row additions. OK commits the grid edit, generates code with
 * CodeFileTemplater, creates the strategy in the project, and builds. On failure it shows a
 * message and re-enables OK. The constructor needs Parameters to already be a StrategyParameters,
 * because the grid binding casts it there.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.API.GUI.IndicatorWizard;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.API.GUI.StrategyWizard
{
    public partial class GeneralControl : AlroniaBaseUserControl
    {
        private readonly IUserProject _project;
        private readonly ICore _core;
        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel;
        protected NTextBox txtName;
        private Panel buttonPanel;
        protected AlroniaButton btnOK;
        protected AlroniaButton btnCancel;
        protected Label lblName;
        protected AlroniaDataGridView dgvParams;
        private AlroniaPropertyGrid propertyGrid;
        protected Label lblParams;
        private AlroniaDataGridViewTextBoxColumn colParameter;

        public GeneralControl(IUserProject project, ICore core)
        {
            _project = project;
            _core = core;

            InitializeComponent();
            
            txtName.TextChanged += txtName_TextChanged;
            btnOK.Click += btnOk_Click;
            dgvParams.RowsAdded += dgvParams_RowsAdded;
            dgvParams.CellEnter += dgvParams_CellEnter;

            // Columns and binding are set up only after InitializeComponent has created dgvParams.
            TestDataRepeater();
        }

        protected override void OnLoad(EventArgs e)
        {
            ((StrategyParameters) Parameters).Name = txtName.Text;
            btnOK.Enabled = ValidateInput();
            base.OnLoad(e);

            txtName.Focus();
        }

        /// <summary>
        /// The name must be non-blank after trimming and pass Helper.ValidName. The inputs must
        /// each have a valid name and a default acceptable for their type, with names distinct
        /// ignoring case. For example, "Period" and "period" together fail. A null input list
        /// passes.
        /// </summary>
        private bool ValidateInput()
        {
            if (!txtName.Text.Trim().Any())
                return false;

            if (Helper.ValidName(txtName.Text.Trim()) == false)
                return false;

            if (Helper.CheckInputParameters(((StrategyParameters) Parameters).InputParameters) == false)
                return false;

            return true;
        }

        public IWizardParameters GetParameters()
        {
            return Parameters;
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            ((StrategyParameters) Parameters).Name = txtName.Text;

            btnOK.Enabled = ValidateInput();
        }

        /// <summary>
        /// Builds the seven grid columns by hand. Each DataPropertyName names the property of the
        /// bound item it shows: IsInput, Name, InputType, Default, Min, Max, Step.
        /// </summary>
        private void TestDataRepeater()
        {
            var isInputColumn = new AlroniaDataGridViewCheckBoxColumn
                    {
                        Name = "IsInput",
                        DataPropertyName = "IsInput",
                        TrueValue = true,
                        FalseValue = false,
                        IndeterminateValue = false,
                        ThreeState = false
                    };

            var nameColumn = new AlroniaDataGridViewTextBoxColumn
                    {
                        Name = "Name",
                        DataPropertyName = "Name",
                    };

            // A field without a BrowsableAttribute yields null from the cast, and null != false is
            // true, so such fields stay in the list. Only fields marked Browsable(false) are
            // dropped.
            var valueTypeColumn = new AlroniaDataGridViewComboBoxColumn
                    {
                        Name = "ValueType",
                        // The browsable input types, once each (Integer is Int's other name; None and the
                        // templater's own types are not offered).
                        DataSource = typeof (InputTypes).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
                            .Where(f => ((BrowsableAttribute) Attribute.GetCustomAttribute(f, typeof (BrowsableAttribute)))?.Browsable != false)
                            .Select(f => (InputTypes) f.GetValue(null)).ToArray(),
                        DataPropertyName = "InputType",
                    };


            var defaultValueColumn = new AlroniaDataGridViewTextBoxColumn
                    {
                        Name = "DefaultValue",
                        DataPropertyName = "Default",
                    };

            var minColumn = new AlroniaDataGridViewTextBoxColumn
                    {
                        Name = "Min",
                        DataPropertyName = "Min",
                    };

            var maxColumn = new AlroniaDataGridViewTextBoxColumn()
                    {
                        Name = "Max",
                        DataPropertyName = "Max"
                    };

            var stepColumn = new AlroniaDataGridViewTextBoxColumn()
                    {
                        Name = "Step",
                        DataPropertyName = "Step",
                    };

            // Turned off before binding so the data source adds no columns beyond the seven below.
            dgvParams.AutoGenerateColumns = false;

            // The add order fixes column indexes: ValueType becomes index 2, which
            // dgvParams_CellEnter relies on.
            dgvParams.Columns.Add(isInputColumn);
            dgvParams.Columns.Add(nameColumn);
            dgvParams.Columns.Add(valueTypeColumn);
            dgvParams.Columns.Add(defaultValueColumn);
            dgvParams.Columns.Add(minColumn);
            dgvParams.Columns.Add(maxColumn);
            dgvParams.Columns.Add(stepColumn);

            // Binds the grid's DataSource to Parameters.InputParameters, with formatting on and
            // updates pushed as the property changes.
            Binding binding = new Binding("DataSource", (StrategyParameters)Parameters, "InputParameters", true, DataSourceUpdateMode.OnPropertyChanged);
            dgvParams.DataBindings.Add(binding);

        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            btnOK.Enabled = false;

            try
            {
                // Commits the cell being edited into the bound list so the templater sees its
                // value.
                dgvParams.EndEdit();
                // The templater writes the strategy's file into the project, which is then built.
                StrategyFile = _project.CreateStrategy(txtName.Text, new CodeFileTemplater(_core).GenerateStrategy((StrategyParameters)Parameters));

                _core.ApiManager.SciptManager.Build();

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // The dialog stays open and OK is re-enabled so the user can correct the input and
                // retry.
                MessageBox.Show(this, "Could not create the strategy: " + ex.Message, "Strategy", MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnOK.Enabled = true;
            }
        }

        /// <summary>
        /// Only added rows and name changes re-run validation; edits to existing cells do not.
        /// </summary>
        private void dgvParams_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            btnOK.Enabled = ValidateInput();
        }

        private void dgvParams_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
	        var dgv = (DataGridView) sender;
			// Entering a ValueType cell starts editing and drops the list open, so one click shows
			// the choices.
			if (dgv.CurrentCell.ColumnIndex == 2) //a combobox cell 
			{
				dgv.BeginEdit(true);
				((ComboBox)dgv.EditingControl).DroppedDown = true;
			}
		}

		private void dgvParams_CellCancel(object sender, DataGridViewCellCancelEventArgs e)
        {
            btnOK.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// A two-column table (100 px labels, the rest for content) with rows of 30 px for the
        /// name, 24 px for the label, the filling grid, and 40 px for buttons. The grid and button
        /// panel span both columns. Cancel is added first to the right-to-left panel, so it sits
        /// rightmost with OK to its left.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel = new TableLayoutPanel();
            lblName = new Label();
            txtName = new NTextBox();
            lblParams = new Label();
            dgvParams = new AlroniaDataGridView();
            // The buttons flow from the right: anchoring places them by the panel's width before the form's.
            buttonPanel = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft };
            btnOK = new AlroniaButton();
            btnCancel = new AlroniaButton();
            propertyGrid = new AlroniaPropertyGrid();
            colParameter = new AlroniaDataGridViewTextBoxColumn();
            tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize) dgvParams).BeginInit();
            buttonPanel.SuspendLayout();
            SuspendLayout();

            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowCount = 4;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tableLayoutPanel.Controls.Add(lblName, 0, 0);
            tableLayoutPanel.Controls.Add(txtName, 1, 0);
            tableLayoutPanel.Controls.Add(lblParams, 0, 1);
            tableLayoutPanel.Controls.Add(dgvParams, 0, 2);
            tableLayoutPanel.SetColumnSpan(dgvParams, 2);
            tableLayoutPanel.Controls.Add(buttonPanel, 0, 3);
            tableLayoutPanel.SetColumnSpan(buttonPanel, 2);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.TabIndex = 0;

            lblName.Anchor = AnchorStyles.Left;
            lblName.AutoSize = true;
            lblName.Name = "lblName";
            lblName.Text = "Name";

            txtName.Dock = DockStyle.Fill;
            txtName.Name = "txtName";
            txtName.TabIndex = 1;

            lblParams.Anchor = AnchorStyles.Left;
            lblParams.AutoSize = true;
            lblParams.Name = "lblParams";
            lblParams.Text = "Parameters";

            dgvParams.Dock = DockStyle.Fill;
            dgvParams.Name = "dgvParams";
            dgvParams.TabIndex = 2;

            colParameter.Name = "colParameter";

            propertyGrid.Name = "propertyGrid";

            buttonPanel.Controls.Add(btnCancel);
            buttonPanel.Controls.Add(btnOK);
            buttonPanel.Dock = DockStyle.Fill;
            buttonPanel.Name = "buttonPanel";
            buttonPanel.TabIndex = 3;

            btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOK.Location = new Point(320, 8);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 0;
            btnOK.Text = "OK";

            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.Location = new Point(401, 8);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";

            Controls.Add(tableLayoutPanel);
            Name = "GeneralControl";
            Size = new Size(490, 320);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((ISupportInitialize) dgvParams).EndInit();
            buttonPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
