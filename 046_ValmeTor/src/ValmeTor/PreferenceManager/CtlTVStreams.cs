/*
 * Shows TV streams, one NavigateUrl per row, as name and URL columns in a list view. SetTVStreams
 * keeps a copy of the caller's list sorted by name and rebuilds the rows from it; each row's Tag
 * holds its NavigateUrl. Remove deletes the selected row from the view only, and m_TVStreams keeps
 * its entries.
 */
using ValbeZa.Controls;
using ValbeZa.Plugins;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

namespace ValmeTor.PreferenceManager
{
    public class CtlTVStreams
    : AlroniaBaseUserControl
    {
        /// <summary>
        /// Null until SetTVStreams gets a non-null list; after that it is a new list, separate from
        /// the caller's.
        /// </summary>
        private IList<NavigateUrl> m_TVStreams = null;
        private System.ComponentModel.IContainer components;
        private AlroniaTextBox tbTVStreamUrl;
        private AlroniaTextBox tbTVStreamName;
        private AlroniaButton btnAdd;
        private AlroniaButton btnRemove;
        private Label label2;
        private Label label1;
        private Nevron.UI.WinForm.Controls.NListView lvTVStreams;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;

        public CtlTVStreams()
        : base()
        {
            InitializeComponent();
        }

        public void SetTVStreams(IList<NavigateUrl> streamUrls)
        {
            // OrderBy is stable, so names "B", "A" give rows A then B, and equal names keep the
            // caller's order. A null argument leaves the current rows untouched.
            m_TVStreams = streamUrls?.OrderBy(u => u.Name).ToList();
            // Populate list view
            if(m_TVStreams != null)
            {
                lvTVStreams.Items.Clear();
                m_TVStreams.ToList().ForEach(u => lvTVStreams.Items.Add(ListViewItemFromNavigateUrl(u)));
            }
        }

        private void InitializeComponent()
        {
            this.btnAdd = new ValbeZa.Controls.AlroniaButton();
            this.btnRemove = new ValbeZa.Controls.AlroniaButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbTVStreamUrl = new ValbeZa.Controls.AlroniaTextBox();
            this.tbTVStreamName = new ValbeZa.Controls.AlroniaTextBox();
            this.lvTVStreams = new Nevron.UI.WinForm.Controls.NListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdd.Location = new System.Drawing.Point(232, 8);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(42, 21);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.BackColor = System.Drawing.SystemColors.Control;
            this.btnRemove.Location = new System.Drawing.Point(232, 32);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(42, 21);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Stream displayname";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Stream";
            // 
            // tbTVStreamUrl
            // 
            this.tbTVStreamUrl.Location = new System.Drawing.Point(107, 33);
            this.tbTVStreamUrl.Name = "tbTVStreamUrl";
            this.tbTVStreamUrl.Size = new System.Drawing.Size(118, 20);
            this.tbTVStreamUrl.TabIndex = 6;
            // 
            // tbTVStreamName
            // 
            this.tbTVStreamName.Location = new System.Drawing.Point(107, 7);
            this.tbTVStreamName.Name = "tbTVStreamName";
            this.tbTVStreamName.Size = new System.Drawing.Size(117, 20);
            this.tbTVStreamName.TabIndex = 7;
            // 
            // lvTVStreams
            // 
            this.lvTVStreams.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvTVStreams.FullRowSelect = true;
            this.lvTVStreams.GridLines = true;
            this.lvTVStreams.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvTVStreams.HideSelection = false;
            this.lvTVStreams.Location = new System.Drawing.Point(9, 61);
            this.lvTVStreams.MultiSelect = false;
            this.lvTVStreams.Name = "lvTVStreams";
            this.lvTVStreams.Size = new System.Drawing.Size(264, 263);
            this.lvTVStreams.TabIndex = 8;
            this.lvTVStreams.UseCompatibleStateImageBehavior = false;
            this.lvTVStreams.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 100;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 160;
            // 
            // CtlTVStreams
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvTVStreams);
            this.Controls.Add(this.tbTVStreamName);
            this.Controls.Add(this.tbTVStreamUrl);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Name = "CtlTVStreams";
            this.Size = new System.Drawing.Size(281, 334);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static ListViewItem ListViewItemFromNavigateUrl(NavigateUrl navigateUrl)
        {
            // The name goes to the first column (width 100) and the URL to the second (width 160).
            var item = new ListViewItem(new[] { navigateUrl.Name, navigateUrl.Url });
            item.Tag = navigateUrl;

            return item;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if(!string.IsNullOrWhiteSpace(tbTVStreamName.Text) &&
                !string.IsNullOrWhiteSpace(tbTVStreamUrl.Text))
            {
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected; with none selected, nothing
            // happens.
            if(lvTVStreams.SelectedItems.Count == 1)
            {
                ListViewItem item = lvTVStreams.SelectedItems[0];
                lvTVStreams.Items.Remove(item);
            }
        }
    }
}
