using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    partial class PagingPanel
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.numUpDown = new Nevron.UI.WinForm.Controls.NNumericUpDown();
            this.buttonNext = new AlroniaButton();
            this.buttonPrev = new AlroniaButton();
            this.labelSlash = new System.Windows.Forms.Label();
            this.labelTotalPagesCount = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(399, 40);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.panel1.Location = new System.Drawing.Point(47, 1);
            this.panel1.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1, 1);
            this.panel1.TabIndex = 1;
            // 
            // numUpDown
            // 
            this.numUpDown.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.numUpDown.CategoryName = "General";
            this.numUpDown.DropShadow.CastedBy = Nevron.UI.WinForm.Controls.NControlSides.All;
            this.numUpDown.DropShadow.Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.numUpDown.DropShadow.Depth = Nevron.UI.WinForm.Controls.NPredefinedStyleDepth.Low;
            this.numUpDown.DropShadow.Direction = Nevron.UI.WinForm.Controls.NPredefinedStyleDirection.BottomRight;
            this.numUpDown.DropShadow.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.numUpDown.ItemHAlign = Nevron.UI.WinForm.Controls.ElementAlignment.Near;
            this.numUpDown.ItemLineAlignment = Nevron.UI.WinForm.Controls.ElementAlignment.Near;
            this.numUpDown.ItemPadding = new Nevron.UI.NPadding(1);
            this.numUpDown.Location = new System.Drawing.Point(52, 10);
            this.numUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numUpDown.Name = "numUpDown";
            this.numUpDown.Size = new System.Drawing.Size(44, 25);
            this.numUpDown.TabIndex = 0;
            this.numUpDown.UIName = "NumericUpDown";
            this.numUpDown.ValueChanged += new System.EventHandler(this.OnNumUpDownOnValueChanged);
            // 
            // buttonNext
            // 
            this.buttonNext.ActiveLeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(237)))), ((int)(((byte)(200)))));
            this.buttonNext.ActiveRightColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(148)))), ((int)(((byte)(44)))));
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.buttonNext.BackColor = System.Drawing.Color.White;
            this.buttonNext.CategoryName = "General";
            this.buttonNext.DropShadow.CastedBy = Nevron.UI.WinForm.Controls.NControlSides.All;
            this.buttonNext.DropShadow.Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.buttonNext.DropShadow.Depth = Nevron.UI.WinForm.Controls.NPredefinedStyleDepth.Low;
            this.buttonNext.DropShadow.Direction = Nevron.UI.WinForm.Controls.NPredefinedStyleDirection.BottomRight;
            this.buttonNext.DropShadow.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.buttonNext.Hot = false;
            this.buttonNext.HotLeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(249)))), ((int)(((byte)(238)))));
            this.buttonNext.HotRightColor = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(222)))), ((int)(((byte)(108)))));
            this.buttonNext.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNext.InactiveLeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.buttonNext.InactiveRightColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(235)))));
            this.buttonNext.ItemPadding = new Nevron.UI.NPadding(0);
            this.buttonNext.Location = new System.Drawing.Point(135, 10);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Pressed = false;
            this.buttonNext.PressedLeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(222)))), ((int)(((byte)(108)))));
            this.buttonNext.PressedRightColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(249)))), ((int)(((byte)(238)))));
            this.buttonNext.Size = new System.Drawing.Size(18, 20);
            this.buttonNext.TabIndex = 3;
            this.buttonNext.ToggleMode = AlroniaButton.ButtonToggleMode.None;
            this.buttonNext.UIName = "Command";
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new System.EventHandler(this.OnButtonNextClick);
            // 
            // buttonPrev
            // 
            this.buttonPrev.ActiveLeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(237)))), ((int)(((byte)(200)))));
            this.buttonPrev.ActiveRightColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(148)))), ((int)(((byte)(44)))));
            this.buttonPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.buttonPrev.BackColor = System.Drawing.Color.White;
            this.buttonPrev.CategoryName = "General";
            this.buttonPrev.DropShadow.CastedBy = Nevron.UI.WinForm.Controls.NControlSides.All;
            this.buttonPrev.DropShadow.Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.buttonPrev.DropShadow.Depth = Nevron.UI.WinForm.Controls.NPredefinedStyleDepth.Low;
            this.buttonPrev.DropShadow.Direction = Nevron.UI.WinForm.Controls.NPredefinedStyleDirection.BottomRight;
            this.buttonPrev.DropShadow.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.buttonPrev.Hot = false;
            this.buttonPrev.HotLeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(249)))), ((int)(((byte)(238)))));
            this.buttonPrev.HotRightColor = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(222)))), ((int)(((byte)(108)))));
            this.buttonPrev.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPrev.InactiveLeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.buttonPrev.InactiveRightColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(235)))));
            this.buttonPrev.ItemPadding = new Nevron.UI.NPadding(0);
            this.buttonPrev.Location = new System.Drawing.Point(15, 10);
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Pressed = false;
            this.buttonPrev.PressedLeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(222)))), ((int)(((byte)(108)))));
            this.buttonPrev.PressedRightColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(249)))), ((int)(((byte)(238)))));
            this.buttonPrev.Size = new System.Drawing.Size(20, 20);
            this.buttonPrev.TabIndex = 1;
            this.buttonPrev.ToggleMode = AlroniaButton.ButtonToggleMode.None;
            this.buttonPrev.UIName = "Command";
            this.buttonPrev.UseVisualStyleBackColor = false;
            this.buttonPrev.Click += new System.EventHandler(this.OnButtonPrevClick);
            // 
            // labelSlash
            // 
            this.labelSlash.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelSlash.AutoSize = true;
            this.labelSlash.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelSlash.Location = new System.Drawing.Point(100, 12);
            this.labelSlash.Name = "labelSlash";
            this.labelSlash.Size = new System.Drawing.Size(13, 20);
            this.labelSlash.TabIndex = 2;
            this.labelSlash.Text = "/";
            // 
            // labelTotalPagesCount
            // 
            this.labelTotalPagesCount.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelTotalPagesCount.AutoSize = true;
            this.labelTotalPagesCount.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelTotalPagesCount.Location = new System.Drawing.Point(111, 12);
            this.labelTotalPagesCount.Name = "labelTotalPagesCount";
            this.labelTotalPagesCount.Size = new System.Drawing.Size(26, 20);
            this.labelTotalPagesCount.TabIndex = 4;
            this.labelTotalPagesCount.Text = "100";
            // 
            // PagingPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonPrev);
            this.Controls.Add(this.labelSlash);
            this.Controls.Add(this.labelTotalPagesCount);
            this.Controls.Add(this.numUpDown);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(0, 20);
            this.Name = "PagingPanel";
            this.Size = new System.Drawing.Size(399, 40);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private Nevron.UI.WinForm.Controls.NNumericUpDown numUpDown;
        private AlroniaButton buttonNext;
        private AlroniaButton buttonPrev;
        private System.Windows.Forms.Label labelSlash;
        private System.Windows.Forms.Label labelTotalPagesCount;
    }
}
