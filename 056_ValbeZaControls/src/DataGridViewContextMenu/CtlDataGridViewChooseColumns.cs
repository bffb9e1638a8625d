/*
 * Lists a grid's columns in a check list, checked when visible, and shows or hides a column as
 * soon as its entry is checked or unchecked; columns whose header text starts with "A.T." are not
 * listed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls.DataGridViewContextMenu
{
    public class CtlDataGridViewChooseColumns : AlroniaBaseUserControl
    {
        public CtlDataGridViewChooseColumns(DataGridView grid)
        {
            var list = new NListBox
            {
            	Dock = DockStyle.Fill
            };

            list.Items.AddRange(grid.Columns.Cast<DataGridViewColumn>().Where(column => !column.HeaderText.StartsWith("A.T.")).Select(
                    n => new NListBoxItem(n.HeaderText) { Checked = n.Visible, Tag = n}).ToArray());

            list.ItemCheck += new EventHandler<NListBoxItemCheckEventArgs>(list_ItemCheck);

            this.Controls.Add(list);
        }

        /// <summary>
        /// The column comes back from the item's Tag; a check state other than Checked or Unchecked
        /// leaves visibility as it is.
        /// </summary>
        private static void list_ItemCheck(object sender, NListBoxItemCheckEventArgs e)
        {
            var item = ((DataGridViewColumn)e.Item.Tag);

            if (e.Item.IsCheckState(NCheckState.Checked))
            {
                if (!item.Visible)
                    item.Visible = true;
            }
            else if (e.Item.IsCheckState(NCheckState.Unchecked))
            {
                if (item.Visible)
                    item.Visible = false;
            }
        }
    }
}
