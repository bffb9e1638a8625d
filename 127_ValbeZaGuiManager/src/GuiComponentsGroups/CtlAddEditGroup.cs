/*
 * A panel for the body of a dialog that creates or edits one group's name, description and color.
 * The one-argument constructor starts from a new empty group. The two-argument constructor edits
 * the passed group object in place. On OK, OnApply checks the trimmed name against the manager's
 * groups and writes the fields back into that object. It then sets the hosting form's DialogResult
 * to OK, and callers read the result through Group.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Controls;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.GuiComponentsGroups
{
    internal sealed partial class CtlAddEditGroup : AlroniaBaseUserControl
    {
        private readonly IGuiComponentsGroupsManager _manager;
        /// <summary>
        /// The object whose values are shown and overwritten on OK, which is the same instance the
        /// Group property returns.
        /// </summary>
        private GuiComponentsGroup _editGroup;

        public IGuiComponentsGroup Group
        {
            get { return _editGroup; }
        }

        #region Designer

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label label1;
        private NTextBox tbName;
        private Label label2;
        private NTextBox richTextBox1;
        private Label label3;
        private NButton btnOK;
        private NButton btnCancel;
        private AlroniaColorButton btnColor;
   
        #endregion

        public CtlAddEditGroup(IGuiComponentsGroupsManager manager)
        {
            this._manager = manager;
            _editGroup = new GuiComponentsGroup();
            InitializeComponent();
        }

        public CtlAddEditGroup(IGuiComponentsGroupsManager manager, IGuiComponentsGroup gr)
        {
            _manager = manager;
            // The cast means an IGuiComponentsGroup of any other class throws here. On OK the
            // edits land directly in the caller's object.
            _editGroup = (GuiComponentsGroup)gr;
            InitializeComponent();
            tbName.Text = gr.Name;
            richTextBox1.Text = gr.Description;
            btnColor.Color = gr.Color;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
              // Fills the fields again from the group after the handle exists. For a new group
              // this shows the default values.
              tbName.Text = _editGroup.Name;
            richTextBox1.Text = _editGroup.Description;
            btnColor.Color = _editGroup.Color;
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            // Starts the picker at the current color and keeps whatever color it returns.
            this.btnColor.Color = ShowColorPicker(btnColor.Color);
        }

        private void OnApply(object sender, EventArgs e)
        {
            // Trimming makes a name of only spaces count as empty, so it is rejected.
            var editGroupName = tbName.Text.Trim();

            if (editGroupName.Length == 0)
            {
                MessageBox.Show(LocalizedMessages.L_IEnterAGroupNameFirst);
                return;
            }
            // The duplicate search runs only when the name changes beyond letter case. Keeping
            // "Alpha" or changing it to "ALPHA" passes. For a new group the null name compares as
            // different, so the search always runs.
            if(String.Compare(_editGroup.Name, editGroupName, StringComparison.InvariantCultureIgnoreCase) != 0)
                if (_manager.GetAll().Any(g => String.Compare(g.Name, editGroupName, true) == 0))
                {
                    MessageBox.Show(LocalizedMessages.L_ThisGroupAlreadyExists);
                    return;
                }

            _editGroup.Name = editGroupName;
            _editGroup.Description = richTextBox1.Text;
            _editGroup.Color = btnColor.Color;

            // Requires the control to sit on a form. Setting DialogResult closes a modal dialog
            // and tells the caller to read Group.
            FindForm().DialogResult = DialogResult.OK;
        }

        protected override void Dispose( bool disposing )
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            richTextBox1 = new NTextBox();
            label2 = new Label();
            label3 = new Label();
            btnColor = new AlroniaColorButton();
            tbName = new NTextBox();
            btnOK = new NButton();
            btnCancel = new NButton();
            SuspendLayout();

            int w1 = 130, ht = 20, sep = 5, offSep = 10;

            //
            // label1
            //
            label1.Location = new System.Drawing.Point(8, offSep);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(w1, ht);
            label1.TabIndex = 0;
            label1.Text = @"Gruppenname:";
            Controls.Add(label1);
            //
            // tbName
            //
            tbName.Location = new System.Drawing.Point(w1, offSep);
            tbName.Name = "tbName";
            tbName.Width = 230;
            tbName.TabIndex = 1;

            offSep = offSep + ht + sep;

            //
            // label2
            //
            label2.Location = new System.Drawing.Point(8, offSep);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(w1, ht);
            label2.TabIndex = 2;
            label2.Text = @"Beschreibung:";
            Controls.Add(label2);

            //
            // richTextBox1
            //
            richTextBox1.AcceptsReturn = true;
            richTextBox1.AcceptsTab = true;
            richTextBox1.Location = new System.Drawing.Point(w1, offSep);
            richTextBox1.Multiline = true;
            richTextBox1.Name = "richTextBox1";
            richTextBox1.ScrollBars = ScrollBars.Both;
            richTextBox1.WordWrap = false;
            const int textBoxHt = 80;
            richTextBox1.Size = new System.Drawing.Size(230, textBoxHt);
            richTextBox1.TabIndex = 3;

            offSep = offSep + textBoxHt + sep;

            //
            // label3
            //
            label3.Location = new System.Drawing.Point(8, offSep);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(w1, ht);
            label3.TabIndex = 4;
            label3.Text = @"Farbe:";
            Controls.Add(label3);

            //
            // btnColor
            //
            btnColor.Location = new System.Drawing.Point(w1, offSep);
            btnColor.Name = "btnColor";
            btnColor.Size = new System.Drawing.Size(23, 23);
            btnColor.TabIndex = 5;
            btnColor.Click += new System.EventHandler(this.btnColor_Click);

            offSep = offSep + ht + sep;
            offSep = offSep + ht + sep;

            //
            // btnOK
            //
            btnOK.Location = new System.Drawing.Point(w1, offSep);
            btnOK.Name = "btnOK";
            double widthCoef = 3d/4, coef = 1 - widthCoef;
            w1 = (int) (w1*widthCoef);
            btnOK.Size = new System.Drawing.Size(w1, ht);
            btnOK.TabIndex = 8;
            btnOK.Text = @"Ok";
            btnOK.Click += OnApply;

            //
            // btnCancel
            //
            btnCancel.Location = new System.Drawing.Point(w1 + 130, offSep);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(w1, ht);
            btnCancel.TabIndex = 9;
            btnCancel.Text = @"Abbrechen";

            offSep = offSep + ht + (int) (coef*offSep) - (4*sep);

            //
            // CtlAddEditGroup
            //
            AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            ClientSize = new System.Drawing.Size(386, offSep
                );
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(tbName);
            Name = "CtlAddEditGroup";
            BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            ResumeLayout(false);
        }

        #endregion

       
    }
}
