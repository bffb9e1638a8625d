using System;
using System.IO;
using System.Linq;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaCustom
{
    public class COTTests
    {
        /// <summary>
        /// The loader finds the COT market of an instrument by its broker symbol and reads the year's report file in the
        /// BACKTESTING folder beside the platform's settings: the rows of that market up to the date, with each group's
        /// long, short and net positions (the non-reportable ones the rest of the open interest); the sums go over the
        /// last reports of the look-back.
        /// </summary>
        [Fact]
        public void LoaderParsesTheMarketsRowsOfTheReportFile()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-cot-" + Guid.NewGuid().ToString("N"));
            var folder = Directory.CreateDirectory(Path.Combine(root, "BACKTESTING", "COT Historical Data")).FullName;
            File.WriteAllLines(Path.Combine(folder, "deacot2016.txt"), new[]
            {
                Row("099741", "CME", "EURO FX", "09/06/16", 500000, 200000, 150000, 100000, 120000),
                Row("090741", "CME", "CANADIAN DOLLAR", "09/06/16", 9, 1, 2, 3, 4),
                Row("099741", "CME", "EURO FX", "09/13/16", 510000, 210000, 140000, 90000, 130000),
                Row("099741", "CME", "EURO FX", "09/27/16", 1, 1, 1, 1, 1)
            });
            ValbeZa.Custom.Connection.ConfigFilePath = Path.Combine(root, "ValbeZa.config");

            var instrument = new Instrument((ICore)null) { Symbol = "EUR" };
            var cot = COTHelpers.RetrieveInstrument(instrument, null);
            Assert.Equal(("099741", "CME"), (cot.cotSymbol, cot.cotExchange));
            var reports = COTHelpers.RetrieveHistory(null, new DateTime(2016, 9, 20), cot, instrument, ReportType.Futures, 0);

            Assert.Equal(new[] { new DateTime(2016, 9, 6), new DateTime(2016, 9, 13) }, reports.Select(r => r.date));
            var last = reports[1];
            Assert.Equal(("EURO FX", 70000, -40000, 240000, 510000.0), (last.name, last.All.GetNetto(CommitmentType.Specs),
                last.All.GetNetto(CommitmentType.Commercials), last.All.GetShort(CommitmentType.SmallTrader), last.All.OI));
            Assert.Equal(50000 + 70000, COTHelpers.Sum(reports, last, 2, CommitmentType.Specs, CotType.All, ReturnType.Netto));
            Assert.Equal(70000, COTHelpers.Sum(reports, last, 1, CommitmentType.Specs, CotType.All, ReturnType.Netto));
            Assert.Equal((50000.0, 70000.0, 60000.0), (COTHelpers.Llv(reports, last, 2, CommitmentType.Specs, CotType.All, ReturnType.Netto),
                COTHelpers.Hhv(reports, last, 2, CommitmentType.Specs, CotType.All, ReturnType.Netto), COTHelpers.Avg(reports, last, 2, CommitmentType.Specs, CotType.All, ReturnType.Netto)));
        }

        /// <summary>
        /// A report row as the loader reads it: market code, exchange, name, open interest, date (month/day/year), the
        /// positions of the non-commercials, commercials and all reportable traders, their shares of the open interest.
        /// </summary>
        private static string Row(string code, string exchange, string name, string date, int oi, int specsLong, int specsShort, int commercialsLong, int commercialsShort)
        {
            var data = Enumerable.Repeat("0", 75).ToArray();
            data[0] = "\"" + code + "\"";
            data[1] = "\"" + exchange + "\"";
            data[2] = "\"" + name + "\"";
            data[3] = oi.ToString();
            data[4] = date;
            var all = new[] { specsLong, specsShort, 0, commercialsLong, commercialsShort, 0, specsLong + commercialsLong, specsShort + commercialsShort };
            for (int i = 0; i < all.Length; i++)
            {
                data[7 + i] = data[35 + i] = all[i].ToString();
                data[15 + i] = data[43 + i] = (100.0 * all[i] / oi).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture);
            }
            return string.Join(",", data);
        }
    }
}
