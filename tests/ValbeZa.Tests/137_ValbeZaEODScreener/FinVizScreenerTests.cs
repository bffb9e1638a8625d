using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.Core;
using ValbeZa.EODScreener;
using ValbeZa.EODScreener.FV;
using ValbeZa.EODScreener.FV.Columns;
using ValbeZa.EODScreener.FV.DataProcessing;
using ValbeZa.EODScreener.FV.Parameters;
using ValbeZa.EODScreener.FV.PluginStates;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.EODScreener
{
    /// <summary>
    /// The FinViz-style screener (137's FV): its filter set builds the export request, which the requester
    /// downloads from the stand-in, reached through the screener's address setting, on the given daily bars.
    /// </summary>
    public class FinVizScreenerTests
    {
        [Fact]
        public void FilterKeepsTheRowsThatMeetIt()
        {
            var csv = Path.Combine(Path.GetTempPath(), "valbeza-finviz-" + Guid.NewGuid().ToString("N") + ".csv");
            // Last closes: AAA 4, BBB 8, CCC 12, DDD 3.
            File.WriteAllLines(csv, new[] { "Symbol,Date,Open,High,Low,Close,Volume" }
                .Concat(new[] { ("AAA", 4.0), ("BBB", 8.0), ("CCC", 12.0), ("DDD", 3.0) }
                    .SelectMany(s => Enumerable.Range(0, 2).Select(day => string.Join(",", s.Item1,
                        new DateTime(2024, 3, 1).AddDays(day).ToString("yyyy-MM-dd"), s.Item2, s.Item2, s.Item2, s.Item2, 1000)))));
            try
            {
                using (var server = new EodScreenerServer.EodScreenerServer(csv))
                {
                    RequestBuilder.Host = server.Address;
                    var core = new ACore();
                    var set = new FilterParametersSet();
                    set.GetParameter(nameof(FpPrice)).Value = "sh_price_u10";
                    var columns = new List<ReportColumn> { new RcNo(), new RcTicker(), new RcPrice() };
                    var uri = new RequestBuilder(core).ConstructRequestUrl(ScreenerDataType.Overview, set, "", columns, null, out var symbols);
                    var rows = new Requester(core, r => { }, (n, total) => { })
                        .DownloadDataAsync(new Request(uri, columns, symbols)).GetAwaiter().GetResult();

                    Assert.Equal(new[] { "AAA", "BBB", "DDD" }, rows.Select(r => (string)r[1]).ToArray());
                }
            }
            finally
            {
                File.Delete(csv);
            }
        }

        /// <summary>
        /// A filter the server refuses fails with the server's answer, which the screener shows in its status line.
        /// </summary>
        [Fact]
        public void RefusedFilterFailsWithTheServersAnswer()
        {
            var csv = Path.Combine(Path.GetTempPath(), "valbeza-finviz-" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(csv, new[] { "Symbol,Date,Open,High,Low,Close,Volume", "AAA,2024-03-01,4,4,4,4,1000" });
            using (var server = new EodScreenerServer.EodScreenerServer(csv))
            {
                RequestBuilder.Host = server.Address;
                var core = new ACore();
                var set = new FilterParametersSet();
                set.GetParameter(nameof(FpIndustry)).Value = "ind_advertisingagencies";
                var columns = new List<ReportColumn> { new RcNo(), new RcTicker(), new RcPrice() };
                var uri = new RequestBuilder(core).ConstructRequestUrl(ScreenerDataType.Overview, set, "", columns, null, out var symbols);
                var error = Assert.ThrowsAny<Exception>(() => new Requester(core, r => { }, (n, total) => { })
                    .DownloadDataAsync(new Request(uri, columns, symbols)).GetAwaiter().GetResult());

                Assert.Contains("Unknown filter ind_advertisingagencies", error.Message);
            }
        }

        /// <summary>
        /// The earnings date and gap filters are labelled with their own names.
        /// </summary>
        [Fact]
        public void EarningsDateAndGapFiltersShowTheirNames()
        {
            var set = new FilterParametersSet();

            Assert.Equal(new[] { "Earnings Date", "Gap" }, new[] { nameof(FpEarningsDate), nameof(FpGap) }.Select(n => set.GetParameter(n).DisplayName));
        }

        /// <summary>
        /// A template made from the filter set keeps its symbols and values, and gives them to another set.
        /// </summary>
        [Fact]
        public void TemplateKeepsTheSetsValues()
        {
            var set = new FilterParametersSet();
            set.GetParameter(nameof(FpPrice)).Value = "sh_price_u10";
            set.Apply2Parameters("AAA,BBB");
            var other = new FilterParametersSet();
            new FinVizTemplateItem(set).Apply2Parameters(other);

            Assert.Equal("sh_price_u10", other.GetParameter(nameof(FpPrice)).Value);
            Assert.Equal("AAA,BBB", other.Symbols);
        }

        /// <summary>
        /// The open screener is the plug-in's part of the workspace: written at exit, read back with the registered
        /// types and opened again at the next start with its filters.
        /// </summary>
        [Fact]
        public void OpenScreenerIsRestoredWithTheWorkspace()
        {
            var csv = Path.Combine(Path.GetTempPath(), "valbeza-finviz-" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(csv, new[] { "Symbol,Date,Open,High,Low,Close,Volume", "AAA,2024-03-01,4,4,4,4,1000" });
            using (var server = new EodScreenerServer.EodScreenerServer(csv))
            {
                RequestBuilder.Host = server.Address;
                var manager = new ScreenerManager();
                manager.Init(new ACore());
                var screener = (CtlFinVizScreener)manager.Restore(new FinVizScreenerWorkspaceItemState(), null);
                screener.Parameters.GetParameter(nameof(FpPrice)).Value = "sh_price_u10";
                var serializer = new XmlSerializer(typeof(BaseWorkspaceItemState), BaseWorkspaceItemState.RegisteredTypes);
                var saved = new StringWriter();
                serializer.Serialize(saved, manager.SavePluginWorkspaceState(new Dictionary<IWorkspaceItem, WorkspaceItemState>()));
                screener.Dispose();

                manager.RestorePluginState((BaseWorkspaceItemState)serializer.Deserialize(new StringReader(saved.ToString())), new Dictionary<int, IWorkspaceItem>());
                var restored = manager.SavePluginWorkspaceState(new Dictionary<IWorkspaceItem, WorkspaceItemState>()) as GuiFinVizScreenerState;

                Assert.Equal("sh_price_u10", restored?.Screener.Template.Params.Single(p => p.Name == nameof(FpPrice)).Value);
            }
        }
    }
}
