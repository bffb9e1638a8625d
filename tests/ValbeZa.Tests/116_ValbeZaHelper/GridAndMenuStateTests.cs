using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Helper;
using Xunit;

namespace ValbeZa.Tests.Helper
{
    public class GridAndMenuStateTests
    {
        /// <summary>
        /// A grid's saved column widths and visibility are given back to a new grid of the same
        /// columns, as the trading windows do across a workspace's save and load. (The order is
        /// not checked: Mono's grid renumbers display indexes on its own.)
        /// </summary>
        [Fact]
        public void GridColumnLayoutIsRestored()
        {
            var saved = NewGrid();
            saved.Columns["clmPrice"].Width = 140;
            saved.Columns["clmQuantity"].Visible = false;
            var state = GUIHelper.SaveDataGridViewState(null, saved);

            var restored = NewGrid();
            GUIHelper.RestoreDataGridViewVollsState(null, restored, state);

            Assert.Equal(140, restored.Columns["clmPrice"].Width);
            Assert.False(restored.Columns["clmQuantity"].Visible);
            Assert.True(restored.Columns["clmSymbol"].Visible);
        }

        /// <summary>
        /// A command's sub-menu is filled anew with one command an item, each carrying the item's
        /// tag to the click handler.
        /// </summary>
        [Fact]
        public void MenuIsFilledWithTheItems()
        {
            var root = new NCommand("Replace instrument list");
            string clicked = null;
            CommandEventHandler handler = (sender, e) => clicked = (string)((NCommand)sender).Properties.Tag;

            GUIHelper.FillMenuItems(root, new[] { "Old" }, o => o, o => o, null, handler);
            GUIHelper.FillMenuItems(root, new[] { "Futures", "Stocks" }, o => o, o => o, null, handler);
            root.Commands[1].PerformClick();

            Assert.Equal(new[] { "Futures", "Stocks" }, root.Commands.Select(c => c.Text));
            Assert.Equal("Stocks", clicked);
        }

        private static DataGridView NewGrid()
        {
            var grid = new DataGridView();
            foreach (var name in new[] { "clmSymbol", "clmQuantity", "clmPrice" })
                grid.Columns.Add(name, name);
            return grid;
        }
    }
}
