/*
 * Tab renderer that keeps base tab drawing and replaces the tab-strip background with a
 * fixed-color border. Tab text is drawn in white.
 */
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Nevron.Presentation;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager
{
	sealed class CustomTabControlRenderer : NTabControlRenderer
	{
		public override void DrawTab(NTab tab, Graphics g)
		{
			base.DrawTab(tab, g);
		}
		
		protected override void DrawTabBackground(Graphics g)
		{
			DrawBorder(g);
		}

		void DrawBorder(Graphics g)
		{
			// Shrinking by 1 per side keeps the 2-pixel pen, which straddles the outline, inside
			// the items area.
			using (var p = new Pen(Color.FromArgb(242, 148, 0), 2f))
				g.DrawRectangle(p, Rectangle.Inflate(TabItemsArea, -1, -1));
		}

		protected override Color GetTabTextColor()
		{
			return Color.White;
		}
	}
}
