/*
 * A ContextMenuStrip carrying a shared border pen and private handlers for opening, closing, item
 * clicks and painting, plus a helper that takes two background colours and a selected flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Helper;

namespace ValbeZa.Controls
{
    #region AlroniaWinFormsContextMenu

    public class AlroniaWinFormsContextMenu : ContextMenuStrip
    {
        #region fields

        /// <summary>
        /// Black at alpha 200 of 255, about 78% opaque; static, so one pen serves every menu
        /// instance and is not disposed here.
        /// </summary>
        private static readonly Pen PenBorder = new Pen(Color.FromArgb(200, Color.Black));

        #endregion

        #region events

        private void _contextMenu_Opening(Object sender, EventArgs e)
        {
        }

        #endregion

        #region methods

        private void OnContextMenu_Closing()
        {
        }

        private void OutlookClick(Object sender, ToolStripItemEventArgs e)
        {
        }

        private void OutlookClick2(Object sender, ToolStripItemEventArgs e)
        {
        }

        private void DrawBackColor(ToolStripItem tsm, Color bgstart, Color bgend, bool selected = true)
        {
        }

        private void OutlookPaint(Object sender, PaintEventArgs e)
        {
        }

        private static void OutlookPaint2(Object sender, PaintEventArgs e)
        {
        }

        #endregion
    }

    #endregion
}
