using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValbeZa.EODScreener.FV.Columns;
using ValbeZa.EODScreener.FV.Controls;
using Xunit;

namespace ValbeZa.Tests.EODScreener
{
    /// <summary>
    /// The FinViz screener's column editor: Reset checks the default columns (FinViz ids below the default
    /// count, in id order) and OK writes the checked rows, in their order, back into the column list; every
    /// column it offers makes a grid column.
    /// </summary>
    public class FinVizColumnsTests
    {
        [Fact]
        public void ResetAndOkChooseTheDefaultColumns()
        {
            var columns = new ReportColumns();
            columns.Copy(ReportColumns.AvailableColumns.Where(c => c is RcPrice || c is RcTicker));
            var editor = new CtlEditReportColumns(columns);
            using (var form = new Form())
            {
                form.Controls.Add(editor);
                form.Show();
                Invoke(editor, "buttonReset_Click");
                Invoke(editor, "buttonOK_Click");
            }

            Assert.True(editor.IsChanged);
            // Whichever columns are chosen, the screener's grid can show them.
            Assert.All(ReportColumns.AvailableColumns, c => Assert.NotNull(c.CreateDgvColumn()));
            Assert.Equal(new[] { "No.", "Ticker", "Company", "Sector", "Industry", "Country", "Market Cap" },
                Enumerable.Range(0, columns.Count).Select(i => columns[i].DisplayName).ToArray());
        }

        private static void Invoke(CtlEditReportColumns editor, string handler) =>
            typeof(CtlEditReportColumns).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(editor, new object[] { null, null });
    }
}
