/*
 * Nevron tab control renderer whose DrawTabText override does not call the base implementation for
 * tab header text.
 */
using System.Windows.Forms;
using System.Drawing;

using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using Nevron.Drawing;
using Nevron.Drawing.Bitmaps;
using Nevron.ComponentModel;

namespace ValbeZa.Controls.Renderers
{
    public class MultilineHeaderTabControlRenderer : NTabControlRenderer
    {
        protected override void DrawTabText(Graphics g)
        {

        }
    }
}
