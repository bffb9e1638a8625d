/*
 * A panel that lists the manager's groups, each item showing the name and a color swatch, with the
 * group object kept in Tag. Add, edit and remove change both the manager and the list, then enable
 * Apply. Apply passes the list items to ApplyGroupsChanges and calls Save. It then calls
 * ApplyChanges(true) on each entry of _manager.Lists and restores the selection. The Delete and
 * Return keys and double-click are routed to the remove and edit handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.GuiComponentsGroups
{
    internal sealed class CtlEditGroups : AlroniaBaseUserControl
    {
        private readonly Manager _manager;
        #region Designer

        private System.ComponentModel.IContainer components;

        private Controls.AlroniaListBox listBox;
        private NButton btnEdit;
        private NButton btnRemove;
        private NButton btnApply;
        private NButton btnAdd;
        private ImageList imageList1;

        #endregion

        public CtlEditGroups(Manager manager)
        {
            this._manager = manager;
            InitializeComponent();
        }
        
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // GetAll is called again for every index, so it must return the same order on each
            // call.
            var count = Math.Max(0, _manager.GetAll().Count);
            for (var i = 0; i < count; i++)
                _add(_manager.GetAll()[i]);
        }

        private void _add(IGuiComponentsGroup group)
        {
            // Tag carries the group so the edit, remove and apply paths can recover it from the
            // item.
            listBox.Items.Add(new NListBoxItem(group.Name, CreateColorImage(group.Color)) { Tag = group });
        }

        /// <summary>
        /// Matches with Equals, which for GuiComponentsGroup compares only Id. Returns -1 when no
        /// item matches. The casts assume every item was added by _add.
        /// </summary>
        private int _indexOf(IGuiComponentsGroup group)
        {
            for(var i = 0; i < listBox.Items.Count; i++)
                if(((IGuiComponentsGroup)((NListBoxItem)listBox.Items[i]).Tag).Equals(group))
                    return i;
            return -1;
        }
        /// <summary>
        /// Draws an ItemHeight-sized square, 20 px from the designer, filled with the color. The
        /// black border runs from 0 to ItemHeight-1, so its right and bottom edges stay inside the
        /// bitmap.
        /// </summary>
        private Image CreateColorImage(Color color)
        {
            Bitmap image;
            using (var g = Graphics.FromImage( image = new Bitmap(listBox.ItemHeight, listBox.ItemHeight) ))
            {
                g.FillRectangle(new SolidBrush(color), 0, 0, listBox.ItemHeight, listBox.ItemHeight);
                g.DrawRectangle(new Pen(Color.Black, 1f), new Rectangle(0,0,listBox.ItemHeight - 1, listBox.ItemHeight - 1));
            }
            return image;
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            var addGroup = new CtlAddEditGroup(_manager);
            var pFrm = LocalizedMessages.L_SmallCreateNewGroup;

            using (var frm = new AlroniaPluginDialog(pFrm, addGroup, DialogButtons.OKCancel))
            {
                frm.ShowDialog();
                // Cancel or closing the dialog leaves the manager and the list untouched.
                if (frm.DialogResult != DialogResult.OK)
                    return;

                var g = addGroup.Group;
                _manager.Add(g);
                _add(g);
                btnApply.Enabled = true;
            }

        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (listBox.SelectedItem == null)
                return;
            // The group is fetched again from the manager by Id, so the dialog edits the manager's
            // instance and not the Tag object. The callback then replaces the Tag and rebuilds the
            // swatch and text.
            var ctl = new CtlAddEditGroup(_manager, _manager.GetById(((IGuiComponentsGroup)listBox.SelectedItem.Tag).Id));
            ctl.Save(delegate(CtlAddEditGroup c)
            {
                _manager.Save(c.Group);
                listBox.SelectedItem.Tag = c.Group;
                listBox.SelectedItem.ImagePath = CreateColorImage(c.Group.Color);
                listBox.SelectedItem.Text = c.Group.Name;
                btnApply.Enabled = true;
                Refresh();
            });
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (listBox.SelectedItem == null)
                return;
            if (MessageBox.Show(LocalizedMessages.L_AreYouSureYouWantToDeleteThisGroup, LocalizedMessages.L_QSmallDeleteGroup, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // Removes using the Tag object, then the list item. Apply is enabled so the change can
            // be committed.
            this._manager.Remove((IGuiComponentsGroup)listBox.SelectedItem.Tag);
            listBox.Items.Remove(listBox.SelectedItem);
            btnApply.Enabled = true;
        }
 
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Both handlers also check for a null selection, because the key and double-click
            // handlers call them directly.
            var enabled = listBox.SelectedIndex > -1;
            btnEdit.Enabled = enabled;
            btnRemove.Enabled = enabled;
        }
 
        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            imageList1 = new ImageList(components);
            listBox = new Controls.AlroniaListBox();
            btnAdd = new NButton();
            btnEdit = new NButton();
            btnRemove = new NButton();
            btnApply = new NButton();
            SuspendLayout();
            // 
            // imageList1
            // 
            imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            imageList1.ImageSize = new System.Drawing.Size(20, 20);
            imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // listBox1
            // 
            listBox.FormattingEnabled = true;
            listBox.ImageList = imageList1;
            listBox.DisplayTextMember = "Text";
            listBox.DisplayImageMember = "ImagePath";
            listBox.ItemHeight = 20;
            listBox.Location = new System.Drawing.Point(3, 3);
            listBox.Name = "listBox1";
            listBox.SelectedIndex = -1;
            listBox.SelectedItem = null;
            listBox.Size = new System.Drawing.Size(263, 114);
            listBox.TabIndex = 0;
            listBox.SelectedIndexChanged += OnSelectedIndexChanged;
            listBox.KeyUp += listBox1_KeyUp;
            listBox.MouseDoubleClick += listBox1_MouseDoubleClick;
            // 
            // btnAdd
            // 
            btnAdd.Location = new System.Drawing.Point(272, 3);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(72, 23);
            btnAdd.TabIndex = 1;
            btnAdd.Text = LocalizedMessages.L_ButtonNew;
            btnAdd.Click += btnAdd_Click;
            // 
            // btnEdit
            // 
            btnEdit.Enabled = false;
            btnEdit.Location = new System.Drawing.Point(272, 32);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new System.Drawing.Size(72, 23);
            btnEdit.TabIndex = 2;
            btnEdit.Text = LocalizedMessages.L_Edit;
            btnEdit.Click += btnEdit_Click;
            // 
            // btnRemove
            // 
            btnRemove.Enabled = false;
            btnRemove.Location = new System.Drawing.Point(272, 61);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new System.Drawing.Size(72, 23);
            btnRemove.TabIndex = 3;
            btnRemove.Text = LocalizedMessages.L_Remove;
            btnRemove.Click += btnRemove_Click;
            // 
            // btnApply
            // 
            btnApply.Enabled = false;
            btnApply.Location = new System.Drawing.Point(272, 90);
            btnApply.Name = "btnApply";
            btnApply.Size = new System.Drawing.Size(72, 23);
            btnApply.TabIndex = 4;
            btnApply.Text = LocalizedMessages.L_Apply;
            btnApply.Click += btnApply_Click;
            // 
            // CtlEditGroups
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            Controls.Add(btnApply);
            Controls.Add(btnRemove);
            Controls.Add(btnEdit);
            Controls.Add(btnAdd);
            Controls.Add(listBox);
            Name = "CtlEditGroups";
            ResumeLayout(false);
        }

        #endregion

        private void btnApply_Click(object sender, EventArgs e)
        {
            IntenalAppyingChanges();

            // The selection is captured before saving so it can be restored once the lists have
            // been told to apply.
            var selItem = listBox.SelectedItem;
            var selIndex = listBox.SelectedIndex;
            _manager.Save();
            foreach (var l in _manager.Lists)
                l.ApplyChanges(true);

            Refresh();
            // If the old index is now past the end, the last item is selected. For example, index
            // 2 with 2 items left selects index 1. Otherwise the same item object is reselected.
            if (selIndex >= 0 && listBox.Items.Count > 0)
                if (selIndex >= listBox.Items.Count)
                    listBox.SelectedIndex = listBox.Items.Count - 1;
                else
                    listBox.SelectedItem = selItem;
        }

        private void IntenalAppyingChanges()
        {
            _manager.ApplyGroupsChanges(listBox.Items);
        }

        private void listBox1_KeyUp(object sender, KeyEventArgs e)
        {
            // The handlers ignore their arguments, so null is passed. Delete still asks for
            // confirmation before removing.
            if (e.KeyValue == (int)Keys.Delete)
                btnRemove_Click(null, null);
            if (e.KeyValue == (int)Keys.Return)
                btnEdit_Click(null, null);
        }

        private void listBox1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            btnEdit_Click(null, null);
        }
    }

}
