/*
 * Paints a list of description items in a block at the top left of a panel's plot area and tracks
 * which item was clicked. Paint lays the items out in a row or a column; each item draws itself
 * and returns its size, and the total is stored in Bounds.Size. MouseTest asks each item in turn
 * and selects the first one hit on a left press. Deselecting clears the selection and repaints the
 * panel. Sync copies the item list shallowly along with the layout direction.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using System.Drawing.Drawing2D;
using System.Drawing.Design;

using System.Drawing.Text;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace DRASALIA
{
    public sealed class ChartPanelDescription : ChartDockObject
    {
        /// <summary>
        /// Horizontal gap in pixels, used as the inset from the plot area's left edge and between
        /// items in a row.
        /// </summary>
        public int XSpace = 5;
        /// <summary>
        /// Vertical gap in pixels, used as the inset from the panel top and between items in a
        /// column.
        /// </summary>
        public int YSpace = 2;
        public bool Horizontal = true;

        /// <summary>
        /// When null, nothing is painted and nothing is hit.
        /// </summary>
        public List<ChartPanelDescriptionItem> Items;
        private ChartPanelDescriptionItem _selectedItem;

        /// <summary>
        /// The setter is private, so only this class changes the selection.
        /// </summary>
        public ChartPanelDescriptionItem SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            private set
            {
                _selectedItem = value;
            }
        }

        #region Construction
        public ChartPanelDescription()
        {
        }
        #endregion Construction

        #region Overrides


        public override void OnSelect(bool selected, ChartPanel pnl)
        {
            if (!selected)
                SelectedItem = null;
            // Repaints so a cleared selection shows at once; a null panel is skipped.
            pnl?.Invalidate();
        }

        /// <summary>
        /// Writes the items from the block's place in the panel's top left corner, in a row or a
        /// column.
        /// </summary>
        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
            if (Items == null)
                return;
            // Falls back to the default appearance when no tag is set.
            var appr = GetTag<DRASALIA.Tags.ChartPanelDescriptionAppearanceTag>() ?? DRASALIA.Tags.ChartPanelDescriptionAppearanceTag.Default;
            // Bounds.X and Bounds.Y offset the block from the plot area's top-left corner.
            int x = pnl.master.LeftMargin + XSpace + Bounds.X, y = pnl.AbsoluteTop + YSpace + Bounds.Y;
            int width = 0, height = 0;
            foreach (ChartPanelDescriptionItem item in Items)
            {
                System.Drawing.SizeF size = item.Paint(e.Graphics, pnl, x, y, appr);
                if (Horizontal)
                {
                    // In a row, each item adds its width plus one gap: items 40 and 30 wide with
                    // XSpace 5 give a width of 80, and the height is that of the tallest item.
                    x += (int)size.Width + XSpace;
                    width += (int)size.Width + XSpace;
                    height = System.Math.Max(height, (int)size.Height);
                }
                else
                {
                    // In a column, each item adds its height plus YSpace, and the width is that of
                    // the widest item.
                    y += (int)size.Height + YSpace;
                    height += (int)size.Height + YSpace;
                    width = System.Math.Max(width, (int)size.Width);
                }
            }
            // Only the size is written; X and Y keep the offset used above.
            Bounds.Size = new System.Drawing.Size(width, height);
        }

        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            if (Items == null || dpnl == null)
                return false;
            var appr = GetTag<DRASALIA.Tags.ChartPanelDescriptionAppearanceTag>() ?? DRASALIA.Tags.ChartPanelDescriptionAppearanceTag.Default;
            foreach (ChartPanelDescriptionItem item in Items)
                if (item.MouseTest(spnl, dpnl, x, y, mop, appr))
                {
                    // Only a left press changes the selection; other operations still report a
                    // hit.
                    if (mop == MouseOperation.LeftDown)
                        SelectedItem = item;
                    return true;
                }
            return false;
        }

        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return null;
        }

        public override void Sync(IChartPanelObject sourceObject)
        {
            base.Sync(sourceObject);
            if (sourceObject is ChartPanelDescription d)
            {
                // A new list holding the same item objects: later adds and removes stay separate
                // from the source, but the items themselves are shared.
                Items = d.Items == null ? null : new List<ChartPanelDescriptionItem>(d.Items);
                Horizontal = d.Horizontal;
            }
        }

        #endregion




    }

}
