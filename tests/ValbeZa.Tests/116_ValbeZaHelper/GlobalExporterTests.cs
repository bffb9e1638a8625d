using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.Helper;
using Xunit;

namespace ValbeZa.Tests.Helper
{
    public class GlobalExporterTests
    {
        /// <summary>
        /// A trading grid's export writes what the grid shows: the visible columns' headers, then each
        /// row's formatted values, separated by the culture's list separator and quoted where a value
        /// holds it.
        /// </summary>
        [Fact]
        public void GridIsExportedAsItShowsToCsv()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            var path = Path.GetTempFileName();
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                var grid = new DataGridView { AllowUserToAddRows = false };
                grid.Columns.Add("clmSymbol", "Symbol");
                grid.Columns.Add("clmId", "Id");
                grid.Columns.Add("clmPrice", "Price");
                grid.Columns["clmId"].Visible = false;
                grid.Columns["clmPrice"].DefaultCellStyle.Format = "N2";
                grid.Rows.Add("ES", 1, 4512.5);
                grid.Rows.Add("A,B", 2, 1234.125);

                GlobalExporter.Export2Csv(GlobalExporter.GetData2Export(grid), path);

                Assert.Equal(new[] { "Symbol,Price", "ES,\"4,512.50\"", "\"A,B\",\"1,234.13\"" }, File.ReadAllLines(path));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                File.Delete(path);
            }
        }
    }
}
