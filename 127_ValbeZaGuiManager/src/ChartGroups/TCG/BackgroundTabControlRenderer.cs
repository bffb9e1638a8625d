#region Imports

using System.Drawing;
using System.Linq;
using Nevron.UI.WinForm.Controls;
using Nevron.Draw;
using Nevron.GraphicsCore;
using Nevron.Gfx;

#endregion

namespace ValbeZa.GuiManager.ChartGroups.TCG
{
    /// <summary>
    /// Tab control renderer used for the chart group tab strip background.
    /// </summary>
    internal class BackgroundTabControlRenderer : NTabControlRenderer
    {

        /// <summary>
        /// Draws the selected tab standard background.
        /// </summary>
        /// <param name="g">Graphics to use for drawing</param>
        protected override void DrawTabStandardBackground(Graphics g)
        {
        }

        /// <summary>
        /// Draws the selected tab win def background.
        /// </summary>
        /// <param name="g">Graphics to use for drawing</param>
        protected override void DrawTabWinDefBackground(Graphics g)
        {
        }

        /// <summary>
        /// Called to ask the renderer to draw a tab from its internal set of tabs it uses to render
        /// its background.
        /// </summary>
        /// <param name="tab">Tab to draw</param>
        /// <param name="g">Gdi+ graphics to draw with</param>
        public override void DrawTab(NTab tab, Graphics g)
        {
            // The base renderer draws the tab itself; the override only forwards the call.
            base.DrawTab(tab, g);
        }

        /// <summary>
        /// Draws the corners (left and right) of the selected tab when in XP theme
        /// </summary>
        /// <param name="g">Graphics to use for drawing</param>
        private bool DrawSelectedTabXpThemeCorners(Graphics g)
        {
            // Always returns true, so a caller that branches on the result takes the same path
            // every time.
            return true;
        }

        private void DrawSelectedTabBackground(Graphics g)
        {
        }
    }
}
