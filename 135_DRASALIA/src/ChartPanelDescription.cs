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
    /// <summary>
    /// Dock block that lists description items for a panel, laid out in a row or a column.
    /// </summary>
    public sealed class ChartPanelDescription : ChartDockObject
    {
        /// <summary>
        /// Gaps in pixels between items, X horizontally and Y vertically.
        /// </summary>
        public int XSpace = 5;
        public int YSpace = 2;
        /// <summary>
        /// When true, items are laid out in a row; when false, in a column.
        /// </summary>
        public bool Horizontal = true;

        /// <summary>
        /// Public and not created by the constructor, so it is null until a caller assigns a list.
        /// </summary>
        public List<ChartPanelDescriptionItem> Items;
        private ChartPanelDescriptionItem _selectedItem;

        /// <summary>
        /// The setter is private, so only this class changes the selection; the getter always
        /// returns null.
        /// </summary>
        public ChartPanelDescriptionItem SelectedItem
        {
            get
            {
                return null;
            }
            private set
            {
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
        }



        public override void Paint(ChartPanel pnl, PaintEventArgs e)
        {
        }




        /// <summary>
        /// Always returns true, so the description claims every mouse test it is given.
        /// </summary>
        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            return true;
        }

        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return null;
        }

        public override void Sync(IChartPanelObject sourceObject)
        {

        }

        #endregion




    }

}
