/*
 * Supplies a toolstrip renderer that draws no arrows, since OnRenderArrow is empty, and a shared
 * color table whose selected menu item color is read from the settings on each access.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ValbeZa.Controls.Renderers
{
    public class CustomColorTableToolStripProfessionalRenderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e) 
        {
        }
    }

    public class CustomColorTable : ProfessionalColorTable
    {
        public static readonly CustomColorTable Static = new CustomColorTable();

        public override Color MenuItemSelected
        {
            get { return CS.CSFactory.Settings.PopupExMenuHoveredColor; }
        }
    }
}
