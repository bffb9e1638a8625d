/*
 * A control that asks whether to remove an older package before an install, offering three radio
 * choices and a Select button. OnLoad wires the handlers. Clicking any radio button passes the
 * AdjustTo text box to the core's AdjustToCondition. Clicking Select reads which radio button is
 * checked at that moment and ends the dialog.
 */
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using System;
using System.Windows.Forms;

namespace ValbeZa.Core.Packages.Controls
{
    internal sealed class CtlReplaceWorkspace : AlroniaBaseUserControl
    {
        /// <summary>
        /// Core services used by the radio handlers, and cast to IApplication to open the packages
        /// folder.
        /// </summary>
        private readonly ICore _core;

        public CtlReplaceWorkspace(ICore core)
        {
            _core = core;

            InitializeComponent();
        }

        protected override void OnLoad(System.EventArgs e)
        {
            RadioButton_Append.Click += RadioButton_Append_Clicked;

            RadioButton_Abort.Click += RadioButton_Abort_Clicked;

            RadioButton_Open.Click += RadioButton_Open_Clicked;

            // Select ends the dialog with OK when the older package is to be removed, else with
            // Cancel; the open-folder choice opens the packages folder first.
            AdjustAbortTo.Click += (c, d) =>
            {
                if (RadioButton_Open.Checked)
                    (_core as IApplication).TryOpenFolder(PackageManager.PackagesPath);

                // Only Remove older gives OK. Abort, Open, and the case where no option is checked
                // all end with Cancel.
                EndDialog(RadioButton_Append.Checked ? DialogResult.OK : DialogResult.Cancel);
            };
        }

        /// <summary>
        /// All three radio handlers make the same call. Which option was chosen is not recorded
        /// here; Select reads the Checked states later.
        /// </summary>
        private void RadioButton_Abort_Clicked(object sender, System.EventArgs e)
        {
            _core.AdjustToCondition(AdjustTo);
        }

        private void RadioButton_Append_Clicked(object sender, EventArgs e)
        {
            _core.AdjustToCondition(AdjustTo);
        }

        private void RadioButton_Open_Clicked(object sender, System.EventArgs e)
        {
            _core.AdjustToCondition(AdjustTo);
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
            this.components = new System.ComponentModel.Container();
            this.Label1 = new System.Windows.Forms.Label();
            this.AdjustTo = new Nevron.UI.WinForm.Controls.NTextBox();
            this.AdjustAbortTo = new Nevron.UI.WinForm.Controls.NButton();
            this.Label_Question = new System.Windows.Forms.Label();
            this.RadioButton_Append = new System.Windows.Forms.RadioButton();
            this.RadioButton_Abort = new System.Windows.Forms.RadioButton();
            this.RadioButton_Open = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(30, 13);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(383, 13);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "To install this package, an older package needs to be removed. Would you like to:" +
    "";
            // 
            // AdjustTo
            // 
            this.AdjustTo.BackColor = System.Drawing.Color.Transparent;
            this.AdjustTo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(181)))), ((int)(((byte)(181)))));
            this.AdjustTo.BorderSides = Nevron.Drawing.SideFlags.All;
            this.AdjustTo.BorderStyle = Nevron.UI.WinForm.Controls.NBorderStyle.Dash;
            this.AdjustTo.BorderWidth = 1;
            this.AdjustTo.DefaultButton = null;
            this.AdjustTo.DefaultButtonEnabled = true;
            this.AdjustTo.DefaultPromptNBorderWidth = 1;
            this.AdjustTo.DefaultPromptNContent = null;
            this.AdjustTo.EditBoxStyle = Nevron.UI.WinForm.Controls.ETextBoxChildStyle.Flat;
            this.AdjustTo.Location = new System.Drawing.Point(30, 48);
            this.AdjustTo.Name = "AdjustTo";
            this.AdjustTo.ScrollBarStyle = Nevron.UI.WinForm.Controls.ERichTextBoxChildStyle.Flat;
            this.AdjustTo.Size = new System.Drawing.Size(216, 21);
            this.AdjustTo.TabIndex = 2;
            this.AdjustTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.AdjustTo.VerticalAlign = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
            this.AdjustTo.WordWrap = false;
            // 
            // AdjustAbortTo
            // 
            this.AdjustAbortTo.BackColor = System.Drawing.Color.Transparent;
            this.AdjustAbortTo.ButtonStyle = Nevron.UI.WinForm.Controls.ButtonStyle.FlatFrameless;
            this.AdjustAbortTo.NBorderStyle = Nevron.UI.WinForm.Controls.NBorderStyle.Dash;
            this.AdjustAbortTo.NBorderWidth = 1;
            this.AdjustAbortTo.NMouseDownColor = System.Drawing.Color.White;
            this.AdjustAbortTo.NMouseOverColor = System.Drawing.Color.Gainsboro;
            this.AdjustAbortTo.Location = new System.Drawing.Point(260, 47);
            this.AdjustAbortTo.Size = new System.Drawing.Size(75, 23);
            this.AdjustAbortTo.Text = "Select";
            // 
            // Label_Question
            // 
            this.Label_Question.AutoSize = true;
            this.Label_Question.Location = new System.Drawing.Point(30, 76);
            this.Label_Question.Name = "Label_Question";
            this.Label_Question.Size = new System.Drawing.Size(340, 13);
            this.Label_Question.TabIndex = 6;
            this.Label_Question.Text = "Would you like to install this package for the current user or all users?";
            // 
            // RadioButton_Append
            // 
            this.RadioButton_Append.Location = new System.Drawing.Point(30, 97);
            this.RadioButton_Append.Name = "RadioButton_Append";
            this.RadioButton_Append.Size = new System.Drawing.Size(104, 17);
            this.RadioButton_Append.TabIndex = 12;
            this.RadioButton_Append.TabStop = true;
            this.RadioButton_Append.Text = "&Remove older";
            this.RadioButton_Append.UseVisualStyleBackColor = true;
            // 
            // RadioButton_Abort
            // 
            this.RadioButton_Abort.AutoSize = true;
            this.RadioButton_Abort.Location = new System.Drawing.Point(30, 120);
            this.RadioButton_Abort.Name = "RadioButton_Abort";
            this.RadioButton_Abort.Size = new System.Drawing.Size(84, 17);
            this.RadioButton_Abort.TabIndex = 13;
            this.RadioButton_Abort.TabStop = true;
            this.RadioButton_Abort.Text = "Abort install";
            this.RadioButton_Abort.UseVisualStyleBackColor = true;
            // 
            // RadioButton_Open
            // 
            this.RadioButton_Open.AutoSize = true;
            this.RadioButton_Open.Location = new System.Drawing.Point(30, 143);
            this.RadioButton_Open.Name = "RadioButton_Open";
            this.RadioButton_Open.Size = new System.Drawing.Size(365, 30);
            this.RadioButton_Open.TabIndex = 14;
            this.RadioButton_Open.TabStop = true;
            this.RadioButton_Open.Text = "Abort install and go to the previous package\'s folder so you \r\ncan replace it ma" +
    "nually";
            this.RadioButton_Open.UseVisualStyleBackColor = true;
            // 
            // CtlReplaceWorkspace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.RadioButton_Open);
            this.Controls.Add(this.RadioButton_Abort);
            this.Controls.Add(this.RadioButton_Append);
            this.Controls.Add(this.Label_Question);
            this.Controls.Add(this.AdjustTo);
            this.Controls.Add(this.AdjustAbortTo);
            this.Controls.Add(this.Label1);
            this.Name = "CtlReplaceWorkspace";
            this.Size = new System.Drawing.Size(370, 196);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Additional Declarations

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label Label1;
        private NTextBox AdjustTo;
        private NButton AdjustAbortTo;
        private System.Windows.Forms.Label Label_Question;
        private System.Windows.Forms.RadioButton RadioButton_Append;
        private System.Windows.Forms.RadioButton RadioButton_Abort;
        private System.Windows.Forms.RadioButton RadioButton_Open;
        #endregion
    }
}
