/*
 * Nevron list box that exposes the selected item's text; the overridden visibility, key and
 * message handlers forward to the base.
 */
using System;
using System.Windows.Forms;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    public class AlroniaListBox : NListBox
    {
        const int WM_SETREDRAW = 0x000B;

        public string SelectedItemText
        {
            get
            {
                // Null instead of an exception when nothing is selected.
                return SelectedItem != null ? SelectedItem.Text : null;
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_SETREDRAW)
            {
                base.WndProc(ref m);
            }

            base.WndProc(ref m);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }
    }
}
