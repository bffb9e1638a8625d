using System;

namespace ValbeZa.API
{
    partial class CtlCompilationErrorsDetails
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.contextMenuRoundButton = new Nevron.UI.WinForm.Controls.NContextMenu(this.components);
            this.contextMenuCloseButtonCommand = new Nevron.UI.WinForm.Controls.NCommand();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.roundButtonClose = new Nevron.UI.WinForm.Controls.NButton();
            this.labelError = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.alroniaDataGridViewError = new ValbeZa.Controls.AlroniaDataGridView();
            this.alroniaDataGridViewDetails = new ValbeZa.Controls.AlroniaDataGridView();
            this.Shown = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Mark = new ValbeZa.Controls.AlroniaDataGridViewLinkColumn();
            this.Details = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Culture = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alroniaDataGridViewError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alroniaDataGridViewDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuRoundButton
            // 
            this.contextMenuRoundButton.CommandSet.Add(this.contextMenuCloseButtonCommand);
            this.contextMenuRoundButton.Popup += new System.EventHandler(this.contextMenuRoundButton_Opening);
            // 
            // contextMenuCloseButtonCommand
            // 
            this.contextMenuCloseButtonCommand.Text = "&Close";
            this.contextMenuCloseButtonCommand.Execute += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.contextMenuCloseButtonCommand_Execute);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(3, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(89, 79);
            this.pictureBox1.TabIndex = 41;
            this.pictureBox1.TabStop = false;
            // 
            // roundButtonClose
            // 
            this.roundButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.roundButtonClose.DropDownMenu = null;
            this.roundButtonClose.Location = new System.Drawing.Point(670, 366);
            this.roundButtonClose.Name = "roundButtonClose";
            this.roundButtonClose.NormalColor = System.Drawing.Color.Transparent;
            this.roundButtonClose.Size = new System.Drawing.Size(84, 20);
            this.roundButtonClose.TabIndex = 0;
            this.roundButtonClose.Text = "Close";
            this.roundButtonClose.Click += new System.EventHandler(this.roundButtonClose_Click);
            // 
            // labelError
            // 
            this.labelError.AutoSize = true;
            this.labelError.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelError.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelError.Location = new System.Drawing.Point(98, 11);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(51, 13);
            this.labelError.TabIndex = 43;
            this.labelError.Text = "labelError";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(98, 148);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 44;
            this.label1.Text = "Details:";
            // 
            // alroniaDataGridViewError
            // 
            this.alroniaDataGridViewError.AllowUserToAddRows = false;
            this.alroniaDataGridViewError.AllowUserToDeleteRows = false;
            this.alroniaDataGridViewError.AllowUserToResizeRows = false;
            this.alroniaDataGridViewError.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(4, 8, 4, 8);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.alroniaDataGridViewError.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(4, 8, 4, 8);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.alroniaDataGridViewError.DefaultCellStyle = dataGridViewCellStyle2;
            this.alroniaDataGridViewError.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.alroniaDataGridViewError.Location = new System.Drawing.Point(96, 26);
            this.alroniaDataGridViewError.Name = "alroniaDataGridViewError";
            this.alroniaDataGridViewError.ReadOnly = true;
            this.alroniaDataGridViewError.RowHeadersVisible = false;
            this.alroniaDataGridViewError.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.alroniaDataGridViewError.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.alroniaDataGridViewError.Size = new System.Drawing.Size(658, 120);
            this.alroniaDataGridViewError.TabIndex = 45;
            this.alroniaDataGridViewError.Columns.Add("Kind", "");
            this.alroniaDataGridViewError.Columns.Add("Error", "Error");
            this.alroniaDataGridViewError.Columns[1].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // alroniaDataGridViewDetails
            // 
            this.alroniaDataGridViewDetails.AllowUserToAddRows = false;
            this.alroniaDataGridViewDetails.AllowUserToDeleteRows = false;
            this.alroniaDataGridViewDetails.AllowUserToResizeRows = false;
            this.alroniaDataGridViewDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.alroniaDataGridViewDetails.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(4, 8, 4, 8);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.alroniaDataGridViewDetails.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(4, 8, 4, 8);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.alroniaDataGridViewDetails.DefaultCellStyle = dataGridViewCellStyle4;
            this.alroniaDataGridViewDetails.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.alroniaDataGridViewDetails.Location = new System.Drawing.Point(96, 162);
            this.alroniaDataGridViewDetails.Name = "alroniaDataGridViewDetails";
            this.alroniaDataGridViewDetails.ReadOnly = true;
            this.alroniaDataGridViewDetails.RowHeadersVisible = false;
            this.alroniaDataGridViewDetails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.alroniaDataGridViewDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.alroniaDataGridViewDetails.ShowCellToolTips = false;
            this.alroniaDataGridViewDetails.Size = new System.Drawing.Size(658, 196);
            this.alroniaDataGridViewDetails.TabIndex = 46;
            this.alroniaDataGridViewDetails.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.Shown, this.Mark, this.Details, this.Culture });
            // 
            // Shown
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Shown.DefaultCellStyle = dataGridViewCellStyle5;
            this.Shown.HeaderText = "";
            this.Shown.MinimumWidth = 50;
            this.Shown.Name = "Shown";
            this.Shown.ReadOnly = true;
            this.Shown.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Shown.Width = 50;
            // 
            // Mark
            // 
            this.Mark.ActiveLinkColor = System.Drawing.Color.Blue;
            this.Mark.HeaderText = "";
            this.Mark.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.Mark.LinkColor = System.Drawing.Color.Blue;
            this.Mark.Name = "Mark";
            this.Mark.ReadOnly = true;
            this.Mark.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Mark.ToolTipText = "Click link to view the error location";
            this.Mark.VisitedLinkColor = System.Drawing.Color.Blue;
            this.Mark.Width = 20;
            // 
            // Details
            // 
            this.Details.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.Details.DefaultCellStyle = dataGridViewCellStyle6;
            this.Details.HeaderText = "Code/File";
            this.Details.Name = "Details";
            this.Details.ReadOnly = true;
            this.Details.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Details.ToolTipText = "Full details of the Alert (click link to view the error location)";
            // 
            // Culture
            // 
            this.Culture.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Culture.DefaultCellStyle = dataGridViewCellStyle7;
            this.Culture.HeaderText = "Culture";
            this.Culture.MinimumWidth = 50;
            this.Culture.Name = "Culture";
            this.Culture.ReadOnly = true;
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.Culture.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // CtlCompilationErrorsDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(243)))), ((int)(((byte)(245)))));
            this.BorderColor = System.Drawing.Color.Empty;
            this.Controls.Add(this.alroniaDataGridViewDetails);
            this.Controls.Add(this.alroniaDataGridViewError);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.roundButtonClose);
            this.Controls.Add(this.pictureBox1);
            this.Name = "CtlCompilationErrorsDetails";
            this.Size = new System.Drawing.Size(768, 400);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alroniaDataGridViewError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alroniaDataGridViewDetails)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private Nevron.UI.WinForm.Controls.NButton roundButtonClose;
        private System.Windows.Forms.Label labelError;
        private System.Windows.Forms.Label label1;
        private ValbeZa.Controls.AlroniaDataGridView alroniaDataGridViewError;
        private ValbeZa.Controls.AlroniaDataGridView alroniaDataGridViewDetails;
        private System.Windows.Forms.DataGridViewTextBoxColumn Shown;
        private ValbeZa.Controls.AlroniaDataGridViewLinkColumn Mark;
        private System.Windows.Forms.DataGridViewTextBoxColumn Details;
        private System.Windows.Forms.DataGridViewTextBoxColumn Culture;
        private Nevron.UI.WinForm.Controls.NContextMenu contextMenuRoundButton;
        private Nevron.UI.WinForm.Controls.NCommand contextMenuCloseButtonCommand;
    }
}
