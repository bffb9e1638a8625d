using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.OrdersLogAnalyzer
{
    public class OrdersLogAnalyzerTests
    {
        /// <summary>
        /// A CSV orders log is read with en-US numbers and dates, also on a machine with a German culture.
        /// </summary>
        [Fact]
        public void ImportedCsvOrdersLogIsShownInTheGrid()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
                File.WriteAllText(file,
                    "Timestamp,OrdersLogAction,OrderId,Instrument,TimeFrame,Price,Quantity,OrderDirection,State,Account\r\n" +
                    "2024-03-05 14:00:01,Submit,1,EURUSD,1 Minute,\"1,0850\",100000,Buy,Working,Demo1\r\n" +
                    "2024-03-05 14:02:37,Cancel,1,EURUSD,5 Minutes,1.0850,100000,Buy,Cancelled,Demo1\r\n");

                var type = Type.GetType("ValbeZa.OrdersLogAnalyzer.MainWindow, ValbeZa.OrdersLogAnalyzer", true);
                using (var window = (Form)Activator.CreateInstance(type))
                {
                    window.Show();
                    type.GetMethod("OpenLog").Invoke(window, new object[] { file });

                    var grid = window.Controls.OfType<DataGridView>().Single();
                    Assert.Equal(2, grid.Rows.Count);
                    var first = (OrdersLogRecord)grid.Rows[0].DataBoundItem;
                    Assert.Equal(new DateTime(2024, 3, 5, 14, 0, 1), first.Timestamp);
                    Assert.Equal(1.085, first.Price);
                    Assert.Equal("EURUSD", first.Instrument.Symbol);
                    Assert.Equal("Demo1", first.Account.ToString());
                    Assert.Equal(OrderState.Cancelled, ((OrdersLogRecord)grid.Rows[1].DataBoundItem).State);
                    Assert.Equal("EURUSD", grid.Rows[0].Cells["column6"].FormattedValue?.ToString());
                    Assert.Equal("1 Minute", grid.Rows[0].Cells["column7"].FormattedValue?.ToString());
                    Assert.Equal("5 Minutes", grid.Rows[1].Cells["column7"].FormattedValue?.ToString());
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    
        /// <summary>
        /// An .xlsx orders log exported with German column headers is read through the orders-log view's
        /// localized headers.
        /// </summary>
        [Fact]
        public void ImportedGermanXlsxOrdersLogIsShownInTheGrid()
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            using (var package = new OfficeOpenXml.ExcelPackage())
            {
                var sheet = package.Workbook.Worksheets.Add("Log");
                var headers = new[] { "Zeitstempel", "Instrument", "Preis", "Menge", "Konto" };
                var values = new object[] { "2024-03-05 14:00:01", "EURUSD", 1.085, 100000, "Demo1" };
                for (var i = 0; i < headers.Length; i++)
                {
                    sheet.Cells[1, i + 1].Value = headers[i];
                    sheet.Cells[2, i + 1].Value = values[i];
                }
                package.SaveAs(new FileInfo(file));
            }

            var type = Type.GetType("ValbeZa.OrdersLogAnalyzer.MainWindow, ValbeZa.OrdersLogAnalyzer", true);
            using (var window = (Form)Activator.CreateInstance(type))
            {
                window.Show();
                type.GetMethod("OpenLog").Invoke(window, new object[] { file });

                var grid = window.Controls.OfType<DataGridView>().Single();
                var record = (OrdersLogRecord)grid.Rows.Cast<DataGridViewRow>().Single().DataBoundItem;
                Assert.Equal("EURUSD", record.Instrument.Symbol);
                Assert.Equal(1.085, record.Price);
                Assert.Equal(100000, record.Quantity);
            }
        }
    }
}
