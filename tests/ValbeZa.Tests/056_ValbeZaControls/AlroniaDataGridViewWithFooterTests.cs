using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using Xunit;

namespace ValbeZa.Tests.ValbeZaControls
{
    public class AlroniaDataGridViewWithFooterTests
    {
        [Fact]
        public void FooterStaysLastAndShowsTheCountOfVisibleRows()
        {
            using (var form = new Form())
            {
                var grid = new AlroniaDataGridViewWithFooter { Dock = DockStyle.Fill, AllowUserToAddRows = false };
                grid.Columns.Add("Name", "Name");
                grid.Columns.Add("Value", "Value");
                form.Controls.Add(grid);
                form.Show();

                grid.FooterRowVisible = true;
                grid.Rows.Add("a", 1);
                grid.Rows.Add("b", 2);
                grid.Rows.Insert(grid.Rows.Count, "c", 3);
                grid.Rows[1].Visible = false;

                Assert.IsType<AlroniaDataGridViewFooterRow>(grid.Rows[grid.Rows.Count - 1]);
                Assert.Equal(new object[] { "a", "b", "c" },
                    Enumerable.Range(0, grid.Rows.Count - 1).Select(i => grid.Rows[i].Cells[0].Value).ToArray());

                grid.Refresh();
                Application.DoEvents();

                Assert.Equal("2", grid.FooterRow.Cells[0].Value);
            }
        }

        /// <summary>
        /// Columns wider than the grid (the trades panel's) scroll sideways.
        /// </summary>
        [Fact]
        public void ColumnsWiderThanTheGridShowTheHorizontalScrollBar()
        {
            using (var form = new Form { Width = 300 })
            {
                var grid = new AlroniaDataGridViewWithFooter { Dock = DockStyle.Fill };
                for (var i = 0; i < 5; i++)
                    grid.Columns[grid.Columns.Add("c" + i, "c" + i)].Width = 150;
                form.Controls.Add(grid);
                form.Show();
                Application.DoEvents();

                Assert.True(grid.Controls.OfType<HScrollBar>().Single().Visible);
            }
        }
    
        /// <summary>
        /// Totals and a caption that a summation handler puts into the footer stay there when the grid paints it.
        /// </summary>
        [Fact]
        public void FooterKeepsTotalsPutIntoIt()
        {
            using (var form = new Form())
            {
                var grid = new AlroniaDataGridViewWithFooter { Dock = DockStyle.Fill, AllowUserToAddRows = false };
                grid.Columns.Add("Name", "Name");
                grid.Columns.Add("Value", "Value");
                form.Controls.Add(grid);
                form.Show();

                grid.FooterRowVisible = true;
                grid.Rows.Add("a", 1);
                grid.FooterRow.Cells[0].Value = "Total";
                grid.FooterRow.Cells[1].Value = 42.5;

                grid.Refresh();
                Application.DoEvents();

                Assert.Equal("Total", grid.FooterRow.Cells[0].Value);
                Assert.Equal(42.5, grid.FooterRow.Cells[1].Value);
            }
        }
    }
}
