/*
 * Expander renderer whose default background drawing is replaced by an empty method, so that
 * background is never painted.
 */
using System.Drawing;
using ValbeZa.Controls.Renderers;
using ValbeZa.Helper;
using Nevron.GraphicsCore;
using Nevron.UI;

namespace ValbeZa.Notes
{
    public class CustomExpanderRenderer : AlroniaExpanderRenderer
    {
        public Color BackColor { get; set; }

        protected override void DrawDefaultBackground(Graphics g, NRectangle r)
        {
        }
    }
}
