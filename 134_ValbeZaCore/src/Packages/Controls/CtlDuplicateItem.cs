/*
 * A WinForms user control that reports an item that already exists and records which of three
 * buttons the user pressed as a DuplicateDialogResult. The four text properties read and write the
 * labels and the read-only rich text box directly. The button handlers are attached only when the
 * control loads. Each one stores its choice and, when the control was built with closeOnSelect,
 * sets the hosting form's DialogResult: OK for Replace, Cancel for Skip and Ignore. A resize
 * handler keeps the caption and text box 23 pixels narrower than the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;

namespace ValbeZa.Core.Packages.Controls
{
    public class CtlDuplicateItem : AlroniaBaseUserControl
    {
        /// <summary>
        /// Holds the enum's default value until a button is clicked, so callers should read Result
        /// only after the user has chosen.
        /// </summary>
        DuplicateDialogResult _result;
        /// <summary>
        /// When false, clicks only record the choice and the hosting form stays open.
        /// </summary>
        private readonly bool _closeOnSelect;
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblHeader;
        private Label lblCaption;
        private TableLayoutPanel tableLayoutPanel2;
        private AlroniaButton btnIgnore;
        private AlroniaButton btnSkip;
        private AlroniaButton btnReplace;
        private AlroniaRichTextBox textBox1;
        private Label lblReplace;
        private TableLayoutPanel tableLayoutPanel3;

        public string Header
        {
            get { return lblHeader.Text; }
            set { lblHeader.Text = value; }
        }

        public string HeaderExplanation
        {
            get { return lblCaption.Text; }
            set { lblCaption.Text = value; }
        }

        public string Message
        {
            get { return lblReplace.Text; }
            set { lblReplace.Text = value; }
        }

        public string Explanation
        {
            get { return textBox1.Text; }
            set { textBox1.Text = value; }
        }

        public DuplicateDialogResult Result
        {
            get { return _result; }
            private set { _result = value; }
        }

        public CtlDuplicateItem(bool closeOnSelect = true)
        {
            InitializeComponent();

            _closeOnSelect = closeOnSelect;

            // Runs once the control is loaded; with closeOnSelect the control must by then sit on
            // a form, because FindForm() is dereferenced. A MaximumSize height of 0 means no
            // height limit, so the auto-sized caption wraps at its current width instead of
            // growing sideways.
            Load += (a, b) =>
            {
                // adapt element sizes
                lblCaption.MaximumSize = new Size(lblCaption.Width,
                    0);


                btnIgnore.Click += IgnoreClicked;
                btnSkip.Click += SkipClicked;
                btnReplace.Click += ReplaceClicked;
                // Hooked only after load, then applied once immediately so the first layout
                // already uses the adjusted widths.
                Resize += (c, d) => ResizedControlItems();
                ResizedControlItems();
            };
        }

        private void SkipClicked(object sender, EventArgs e)
        {
            _result = DuplicateDialogResult.Skip;

            if (_closeOnSelect)
                FindForm().DialogResult = DialogResult.Cancel;
        }

        private void IgnoreClicked(object sender, EventArgs e)
        {
            _result = DuplicateDialogResult.Ignore;

            if (_closeOnSelect)
                FindForm().DialogResult = DialogResult.Cancel;
        }

        private void ReplaceClicked(object sender, EventArgs e)
        {
            _result = DuplicateDialogResult.Replace;

            // Replace is the only choice that yields OK, so a caller can tell it apart from Skip
            // and Ignore by the form's DialogResult alone.
            if (_closeOnSelect)
                FindForm().DialogResult = DialogResult.OK;
        }

        private void ResizedControlItems()
        {
            // Both widths track the control's width, e.g. a 470-pixel control gives 447-pixel text
            // box and caption.
            textBox1.Width = Width - 23;
            lblCaption.Width = Width - 23;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            components = new Container();
            var resources = new ComponentResourceManager(typeof(CtlDuplicateItem));
            tableLayoutPanel1 = new TableLayoutPanel();
            lblCaption = new Label();
            lblHeader = new Label();
            tableLayoutPanel2 = new TableLayoutPanel();
            btnIgnore = new AlroniaButton();
            btnSkip = new AlroniaButton();
            btnReplace = new AlroniaButton();
            textBox1 = new AlroniaRichTextBox();
            lblReplace = new Label();
            tableLayoutPanel3 = new TableLayoutPanel();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(lblCaption, 0, 1);
            tableLayoutPanel1.Controls.Add(lblHeader, 0, 0);
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 24.28571F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 75.71429F));
            tableLayoutPanel1.Size = new Size(475, 53);
            tableLayoutPanel1.TabIndex = 1;
            // 
            // lblCaption
            // 
            lblCaption.AutoSize = true;
            lblCaption.BackColor = Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            lblCaption.Dock = DockStyle.Fill;
            lblCaption.ForeColor = Color.White;
            lblCaption.Location = new Point(3, 16);
            lblCaption.Name = "lblCaption";
            lblCaption.Padding = new Padding(5, 3, 5, 4);
            lblCaption.Size = new Size(469, 37);
            lblCaption.TabIndex = 1;
            lblCaption.Text = resources.GetString("lblCaption.Text");
            // 
            // lblHeader
            // 
            lblHeader.AutoSize = true;
            lblHeader.BackColor = Color.Gray;
            lblHeader.Dock = DockStyle.Fill;
            lblHeader.ForeColor = Color.White;
            lblHeader.Location = new Point(3, 0);
            lblHeader.Name = "lblHeader";
            lblHeader.Padding = new Padding(5, 3, 5, 4);
            lblHeader.Size = new Size(469, 16);
            lblHeader.TabIndex = 0;
            lblHeader.Text = "Example-File.cs";
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.AutoSize = true;
            tableLayoutPanel2.ColumnCount = 10;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.145078F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.145078F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.145078F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.145078F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.145078F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.145078F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.145078F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.145078F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.145078F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.145203F));
            tableLayoutPanel2.Controls.Add(btnIgnore, 5, 0);
            tableLayoutPanel2.Controls.Add(btnSkip, 7, 0);
            tableLayoutPanel2.Controls.Add(btnReplace, 9, 0);
            tableLayoutPanel2.Location = new Point(69, 148);
            tableLayoutPanel2.Margin = new Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new Size(337, 25);
            tableLayoutPanel2.TabIndex = 1;
            // 
            // btnIgnore
            // 
            btnIgnore.Dock = DockStyle.Fill;
            btnIgnore.ForeColor = Color.White;
            btnIgnore.Location = new Point(154, 0);
            btnIgnore.Margin = new Padding(3, 0, 3, 0);
            btnIgnore.Name = "btnIgnore";
            btnIgnore.Size = new Size(24, 25);
            btnIgnore.TabIndex = 0;
            btnIgnore.Text = "Ignore";
            btnIgnore.UseVisualStyleBackColor = true;
            // 
            // btnSkip
            // 
            btnSkip.Dock = DockStyle.Fill;
            btnSkip.ForeColor = Color.White;
            btnSkip.Location = new Point(209, 0);
            btnSkip.Margin = new Padding(3, 0, 3, 0);
            btnSkip.Name = "btnSkip";
            btnSkip.Size = new Size(24, 25);
            btnSkip.TabIndex = 1;
            btnSkip.Text = "Skip";
            btnSkip.UseVisualStyleBackColor = true;
            // 
            // btnReplace
            // 
            btnReplace.Dock = DockStyle.Fill;
            btnReplace.ForeColor = Color.White;
            btnReplace.Location = new Point(264, 0);
            btnReplace.Margin = new Padding(3, 0, 3, 0);
            btnReplace.Name = "btnReplace";
            btnReplace.Size = new Size(26, 25);
            btnReplace.TabIndex = 2;
            btnReplace.Text = "Replace";
            btnReplace.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            textBox1.AutoWordSelection = false;
            textBox1.BackColor = Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            textBox1.BorderStyle = BorderStyle.None;
            textBox1.DetectUrls = false;
            textBox1.Dock = DockStyle.Fill;
            textBox1.HideSelection = false;
            textBox1.Location = new Point(1, 16);
            textBox1.Margin = new Padding(1, 0, 0, 0);
            textBox1.Name = "textBox1";
            textBox1.ReadOnly = true;
            textBox1.RightMargin = 0;
            textBox1.RightToLeft = RightToLeft.No;
            textBox1.ScrollBars = RichTextBoxScrollBars.Both;
            textBox1.ShowSelectionMargin = true;
            textBox1.Size = new Size(466, 59);
            textBox1.TabIndex = 2;
            textBox1.Text = "Lorem ipsum dolor.";
            // 
            // lblReplace
            // 
            lblReplace.AutoSize = true;
            lblReplace.BackColor = Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(137)))), ((int)(((byte)(15)))));
            lblReplace.Dock = DockStyle.Fill;
            lblReplace.ForeColor = Color.White;
            lblReplace.Location = new Point(3, 0);
            lblReplace.Name = "lblReplace";
            lblReplace.Padding = new Padding(5, 3, 5, 4);
            lblReplace.Size = new Size(464, 16);
            lblReplace.TabIndex = 3;
            lblReplace.Text = "Item already exists. Choose an action to resolve.";
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.AutoSize = true;
            tableLayoutPanel3.ColumnCount = 1;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel3.Controls.Add(lblReplace, 0, 0);
            tableLayoutPanel3.Controls.Add(textBox1, 0, 1);
            tableLayoutPanel3.Location = new Point(0, 53);
            tableLayoutPanel3.Margin = new Padding(0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 2;
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 21.05263F));
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 78.94737F));
            tableLayoutPanel3.Size = new Size(470, 76);
            tableLayoutPanel3.TabIndex = 5;
            // 
            // CtlDuplicateItem
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            BackColor = Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            Controls.Add(tableLayoutPanel3);
            Controls.Add(tableLayoutPanel2);
            Controls.Add(tableLayoutPanel1);
            MinimumSize = new Size(470, 160);
            Name = "CtlDuplicateItem";
            Size = new Size(470, 185);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
