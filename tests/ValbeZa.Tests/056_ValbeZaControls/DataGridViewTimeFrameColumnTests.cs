using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaControls
{
    public class DataGridViewTimeFrameColumnTests
    {
        /// <summary>
        /// An empty cell asks for a choice; a time frame picked in the editor is stored as its display name.
        /// </summary>
        [Fact]
        public void EmptyCellAsksForAChoiceAndAnEditedTimeFrameIsStoredByName()
        {
            using (var form = new Form())
            {
                var grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
                grid.Columns.Add(new DataGridViewTimeFrameColumn { Name = "TimeFrame" });
                grid.Rows.Add();
                form.Controls.Add(grid);
                form.Show();

                var cell = grid.Rows[0].Cells[0];
                Assert.Equal("Please select", cell.FormattedValue);

                var timeFrame = new TimeFrame(DatafeedHistoryPeriodicity.Minute, 5);
                grid.CurrentCell = cell;
                Assert.True(grid.BeginEdit(false));
                var editor = Assert.IsType<DataGridViewTimeFrameEditingControl>(grid.EditingControl);
                editor.EditingControlFormattedValue = timeFrame;
                grid.NotifyCurrentCellDirty(true);
                grid.EndEdit();

                Assert.Equal(timeFrame.DisplayName, cell.Value);
                Assert.Equal("5 Minute", cell.FormattedValue);
            }
        }

        /// <summary>
        /// Editing a cell that holds a time frame starts from that time frame: leaving the opened editor keeps it.
        /// </summary>
        [Fact]
        public void EditingACellStartsFromItsTimeFrame()
        {
            using (var form = new Form())
            {
                var grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
                grid.Columns.Add(new DataGridViewTimeFrameColumn { Name = "TimeFrame" });
                grid.Rows.Add();
                form.Controls.Add(grid);
                form.Show();

                var cell = grid.Rows[0].Cells[0];
                cell.Value = "5 Minute";
                grid.CurrentCell = cell;
                Assert.True(grid.BeginEdit(false));
                grid.NotifyCurrentCellDirty(true);
                grid.EndEdit();

                Assert.Equal("5 Minute", cell.Value);
            }
        }
    }
}
