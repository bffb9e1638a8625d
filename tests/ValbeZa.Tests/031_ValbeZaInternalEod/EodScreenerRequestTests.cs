using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValbeZa.Core;
using ValbeZa.Internal.Eod.DataProcessing;
using ValbeZa.Internal.Eod.Parameters;
using ValbeZa.Internal.Eod.ScreenerApi;
using ValbeZa.Plugins;
using Xunit;
using EodColumn = ValbeZa.Internal.Eod.Columns.Column;

namespace ValbeZa.Tests.InternalEod
{
    /// <summary>
    /// The EOD screener client (031) downloads a screen from the stand-in on 127.0.0.1 (the request's base
    /// address), which computes the columns from the given end-of-day rows.
    /// </summary>
    public class EodScreenerRequestTests
    {
        private sealed class QueryColumn : EodColumn
        {
            private readonly string _id;
            public QueryColumn(string id) { _id = id; }
            public override string Id => _id;
            public override Newtonsoft.Json.Linq.JObject Selector => ApiHelper.Selector(new Column(_id));
        }

        private sealed class PriceOver20 : FilterParameter
        {
            public override string DisplayName => "Price";
            protected override IEnumerable<FilterParamValue> CreateValues() => new[]
            {
                FilterParamValue.EmptyValue,
                new FilterParamValue("Over 20", "o20", ApiHelper.Greater(new Column("Price"), 20)),
            };
        }

        private sealed class Parameters : FilterParametersSet
        {
            public readonly PriceOver20 Price = new PriceOver20();
            public override IEnumerable<FilterParameter> GetAllParameters() { yield return Price; }
        }

        private static IList<IList<object>> Download(Action<Request, Parameters> setUp, params string[] instrumentSymbols)
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-eod-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            var csv = Path.Combine(root, "bars.csv");
            File.WriteAllLines(csv, new[]
            {
                "Symbol,Date,Open,High,Low,Close,Volume",
                "AAA,2024-03-04,10,11,9,10,1000", "AAA,2024-03-05,10,12,10,12,1000",
                "BBB,2024-03-04,30,31,29,30,500", "BBB,2024-03-05,30,31,24,25,500",
                "CCC,2024-03-04,20,22,20,21,700", "CCC,2024-03-05,21,23,21,22,700",
            });
            using (var server = new EodScreenerServer.EodScreenerServer(csv))
            {
                var core = new ACore();
                var parameters = new Parameters();
                var instruments = instrumentSymbols.Length == 0 ? null : instrumentSymbols.Select(s => (IInstrument)new Instrument(core) { Symbol = s, Name = s }).ToList();
                var request = new Request(core, new EodColumn[] { new QueryColumn("Symbol"), new QueryColumn("Price"), new QueryColumn("Change") },
                    parameters, instruments, new Uri(server.Address)) { PageSize = 2, AddInstrumentToHeaders = instruments != null };
                setUp(request, parameters);
                var result = new Requester(core).DownloadDataAsync(request).GetAwaiter().GetResult();
                Assert.True(result.IsSuccessful);
                return result.Data;
            }
        }

        [Fact]
        public void FilterKeepsTheRowsThatMeetIt()
        {
            var data = Download((request, parameters) => parameters.Price.SetValueById("o20"));

            Assert.Equal(new object[] { "Symbol", "Price", "Change" }, data[0]);
            Assert.Equal(new[] { "BBB", "CCC" }, data.Skip(1).Select(r => (string)r[0]).OrderBy(s => s));
        }

        [Fact]
        public void SortingByAColumnOrdersTheRowsOverPages()
        {
            var data = Download((request, parameters) => request.OrderBySelector = ApiHelper.OrderBy(new Column("Change"), false));

            Assert.Equal(new[] { "AAA", "CCC", "BBB" }, data.Skip(1).Select(r => (string)r[0]));
            Assert.Equal(new[] { "2", "1", "-5" }, data.Skip(1).Select(r => (string)r[2]));
        }

        /// <summary>
        /// A request for a list of instruments gets only their rows, together with the filter, and each
        /// row ends with its instrument.
        /// </summary>
        [Fact]
        public void InstrumentListRestrictsTheRowsAndEndsEachWithItsInstrument()
        {
            var data = Download((request, parameters) => parameters.Price.SetValueById("o20"), "AAA", "BBB");

            Assert.Equal(new object[] { "Symbol", "Price", "Change", "IInstrument" }, data[0]);
            Assert.Equal("BBB", Assert.Single(data.Skip(1))[0]);
            Assert.Equal("BBB", ((IInstrument)data[1][3]).Symbol);
        }

        /// <summary>
        /// A query the server refuses (a filter on a column it doesn't compute) ends as a failed result with the
        /// server's answer, not as an error reading that answer as a page.
        /// </summary>
        [Fact]
        public void RefusedQueryEndsAsAFailedResultWithTheServersAnswer()
        {
            var csv = Path.Combine(Path.GetTempPath(), "valbeza-eod-" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(csv, new[] { "Symbol,Date,Open,High,Low,Close,Volume", "AAA,2024-03-05,10,12,10,12,1000" });
            using (var server = new EodScreenerServer.EodScreenerServer(csv))
            {
                var core = new ACore();
                var parameters = new Parameters();
                parameters.Price.CurrentValue = new FilterParamValue("Book over 1", "b1", ApiHelper.Greater(new Column("EvBook"), 1));
                var request = new Request(core, new EodColumn[] { new QueryColumn("Symbol") }, parameters, (IList<IInstrument>)null, new Uri(server.Address));
                var result = new Requester(core).DownloadDataAsync(request).GetAwaiter().GetResult();

                Assert.False(result.IsSuccessful);
                Assert.Contains("Unknown column EvBook", result.RawResponse);
            }
        }
    }
}
