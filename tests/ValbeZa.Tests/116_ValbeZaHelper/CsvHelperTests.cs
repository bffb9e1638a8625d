using System;
using System.IO;
using System.Linq;
using System.Text;
using Csv = ValbeZa.Helper.Csv.CsvHelper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Helper
{
    public class CsvHelperTests
    {
        [Fact]
        public void BarsWrittenAsCsvAreReadBackByColumn()
        {
            var start = new DateTime(2024, 3, 1, 9, 30, 45);
            var bars = Enumerable.Range(0, 3).Select(i => (IBar)new Bar(start.AddMinutes(i), 10 + i, 11.5 + i, 9.25 + i, 10.75 + i, 100 * (i + 1))).ToList();
            var stream = new MemoryStream();

            Csv.WriteCsv(stream, bars);

            var csv = Encoding.UTF8.GetString(stream.ToArray());
            Assert.StartsWith("Timestamp;Open;High;Low;Close;Volume", csv.TrimStart('\uFEFF'));
            Assert.Equal(new[] { "01.03.2024 09:30", "01.03.2024 09:31", "01.03.2024 09:32" }, Csv.ExtractColumn<string>(csv, "timestamp"));
            Assert.Equal(bars.Select(b => b.High), Csv.ExtractColumn<double>(csv, "High"));
            Assert.Equal(bars.Select(b => b.Close), Csv.ExtractColumn<double>(csv, "CLOSE"));
            Assert.Equal(new long[] { 100, 200, 300 }, Csv.ExtractColumn<long>(csv, "Volume"));
        }
    }
}
