/*
 * A Nevron tree view whose window procedure discards any exception the base control throws while
 * handling a message.
 */
using System;
using System.Windows.Forms;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    public class AlroniaTreeView : NTreeView
    {
        protected override void WndProc(ref Message m)
        {
            try
            {
                base.WndProc(ref m);
            }
            catch (Exception)
            {
            }
        }
    }
}
