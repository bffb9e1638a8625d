using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Moq;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Tasks;
using ValbeZa.Plugins.TimeFrames;
using Xunit;

namespace ValbeZa.Tests.HistoryManager
{
    public class HistoryManagerTests : IDisposable
    {
        /// <summary>
        /// A datafeed that serves minute bars for intraday requests and day bars for the others,
        /// from a formula over the days given, and records what it is asked.
        /// </summary>
        internal sealed class TestDatafeed : IDatafeedHistory
        {
            public readonly List<DatafeedHistoryRequest> Requests = new List<DatafeedHistoryRequest>();
            public DateTime DataFrom, DataTo;
            public int ErrorId, MaxConcurrentRequests = 1;

            public TestDatafeed(IDatafeedManager manager)
            {
                DatafeedManager = manager;
            }

            public static double Price(DateTime t) => 100 + (t.Ticks / TimeSpan.TicksPerMinute) % 37 * 0.25;

            public DatafeedHistoryRequest ConvertToSupportedRequest(DatafeedHistoryRequest request)
            {
                var tf = request.TimeFrame.IsIntraDay ? TimeFrame.Minute1 : TimeFrame.Day1;
                return new DatafeedHistoryRequest(request.Instrument, tf, request.FromDate, request.ToDate);
            }

            public void AsyncGetHistory(int requestId, DatafeedHistoryRequest request, DatafeedHistoryBarsCallback callback)
            {
                lock (Requests)
                    Requests.Add(request);
                if (ErrorId != 0)
                {
                    callback(this, ErrorId, request, null);
                    return;
                }
                var store = new BarStore(request.Instrument, request.TimeFrame);
                for (var t = request.TimeFrame.Truncate(request.FromDate, null); t <= request.ToDate; t = request.TimeFrame.AddInterval(t, 1, null))
                    if (t >= DataFrom && t < DataTo)
                        store.Add(new Bar(t, Price(t), Price(t) + 0.5, Price(t) - 0.5, Price(t.AddMinutes(1)), t.Minute + 1));
                callback(this, requestId, request, store);
            }

            public void StopAsyncGet(int requestId) { }
            public DatafeedLimits GetDatafeedLimits() => new DatafeedLimits { MaxConcurrentRequests = MaxConcurrentRequests };
            public OpenPriceStrategy OpenPriceStrategy => OpenPriceStrategy.NewTick;
            public string Name => "Test";
            public IDatafeedManager DatafeedManager { get; }
            public AccountConnection AccountConnection => null;
            public event EventHandler<LimitsOverflowEventArgs> LimitsOverflow { add { } remove { } }
            public string Id { get; set; } = "Test";
            public DatafeedConnectParameters ConnectParameters => null;
            public DatafeedConnectionStatus ConnectionStatus => DatafeedConnectionStatus.Connected;
            public event EventHandler<EventArgs> ConnectionStatusChanged { add { } remove { } }
            public event EventHandler<EventArgs> ReconnectRequested { add { } remove { } }
            public void Initialize(DatafeedConnectParameters connectParams) { }
            public void Connect(AlroniaCancellationToken cancellationToken, bool isManualConnection) { }
            public void Disconnect(bool isManualDisconnect) { }
        }

        private readonly string _root = Path.Combine(Path.GetTempPath(), "valbeza-history-" + Guid.NewGuid().ToString("N"));
        private readonly TestDatafeed _datafeed, _second;
        private readonly IHistoryManager _manager;
        private readonly Instrument _instrument;

        public HistoryManagerTests()
        {
            var datafeedManager = new Mock<IDatafeedManager>();
            datafeedManager.Setup(m => m.Id).Returns(new Guid("2E9B7C1A-0D4F-4B8E-9A55-6C3D1F0B7E21"));
            _datafeed = new TestDatafeed(datafeedManager.Object);
            var secondManager = new Mock<IDatafeedManager>();
            secondManager.Setup(m => m.Id).Returns(SecondId);
            secondManager.Setup(m => m.MappingsId).Returns(SecondId);
            _second = new TestDatafeed(secondManager.Object);

            var realtimeManager = new Mock<IRealtimeManager>();
            realtimeManager.Setup(r => r.ConnectedConnections).Returns(new IDatafeed[] { _datafeed, _second });
            var core = new Mock<ICore>();
            core.Setup(c => c.GetDataDirectory()).Returns(_root);
            core.Setup(c => c.RealtimeManager).Returns(realtimeManager.Object);
            core.Setup(c => c.HistoryManager).Returns(() => _manager);

            // The core's start: create the plug-in, init it, load it.
            _manager = new ValbeZa.HistoryManager.HistoryManager();
            _manager.Init(core.Object);
            _manager.Load();
            _instrument = new Instrument(core.Object) { Symbol = "TEST", InstrumentType = InstrumentType.Stock };
        }

        public void Dispose()
        {
            _manager.Unload();
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }

        private static readonly Guid SecondId = new Guid("7C41E0B2-5F3A-4D9C-8E17-0A6B2D4F9C35");

        private Task<IBarStore> GetWithoutCache(ITimeFrame tf, DateTime from, DateTime to, Instrument instrument = null)
        {
            var tcs = new TaskCompletionSource<IBarStore>();
            _manager.AsyncGetHistory(_manager.GenerateRequestId(), new DatafeedHistoryRequest(instrument ?? _instrument, tf, from, to), false,
                (df, id, r, bars) => tcs.TrySetResult(bars), 0, false);
            return tcs.Task;
        }

        [Fact]
        public async Task MinutesFromTheDatafeedAreStoredAndReadBackAsHours()
        {
            var day = DateTime.Today.AddDays(-3);
            _datafeed.DataFrom = day;
            _datafeed.DataTo = day.AddDays(2);

            var hours = await _manager.GetHistoryAsync(new DatafeedHistoryRequest(_instrument, TimeFrame.Hour1, day, day.AddDays(2).AddHours(-1)));

            Assert.Equal(48, hours.Count);
            var tenOClock = hours.Single(b => b.Timestamp == day.AddHours(10));
            var minutes = Enumerable.Range(0, 60).Select(m => day.AddHours(10).AddMinutes(m)).ToList();
            Assert.Equal(TestDatafeed.Price(minutes[0]), tenOClock.Open);
            Assert.Equal(minutes.Max(TestDatafeed.Price) + 0.5, tenOClock.High);
            Assert.Equal(minutes.Min(TestDatafeed.Price) - 0.5, tenOClock.Low);
            Assert.Equal(TestDatafeed.Price(minutes[59].AddMinutes(1)), tenOClock.Close);
            Assert.Equal(Enumerable.Range(1, 60).Sum(), tenOClock.Volume);
            Assert.Single(Directory.GetFiles(_root, "Bars TEST_r_Minute1_.sqlite3", SearchOption.AllDirectories));

            // Read back from the database, in 4-hour bars, without asking the datafeed again.
            var asked = _datafeed.Requests.Count;
            var fourHours = await GetWithoutCache(new TimeFrame(DatafeedHistoryPeriodicity.Hour, 4), day.AddDays(1), day.AddDays(1).AddHours(20));
            Assert.Equal(asked, _datafeed.Requests.Count);
            Assert.Equal(6, fourHours.Count);
            Assert.Equal(Enumerable.Range(1, 60).Sum() * 4, fourHours[2].Volume);
            Assert.Equal(day.AddDays(1).AddHours(8), fourHours[2].Timestamp);
        }

        /// <summary>
        /// Two datafeeds connected: an instrument mapped to the second gets its bars from the second.
        /// </summary>
        [Fact]
        public async Task AnInstrumentOfTheSecondDatafeedGetsItsBarsFromIt()
        {
            var other = new Instrument(new Mock<ICore>().Object) { Symbol = "OTHER", InstrumentType = InstrumentType.Stock };
            other.InsertMapItem(new InstrumentMapItem(SecondId) { Symbol = "OTHER" });
            var from = new DateTime(2024, 3, 4, 10, 0, 0);
            _second.DataFrom = from;
            _second.DataTo = from.AddHours(1);

            var bars = await GetWithoutCache(TimeFrame.Minute1, from, from.AddMinutes(59), other);

            Assert.Equal(60, bars.Count);
            Assert.NotEmpty(_second.Requests);
            Assert.Empty(_datafeed.Requests);
        }

        [Fact]
        public async Task ADatafeedErrorReachesTheCallerAndFreesTheDatafeedForTheNextRequest()
        {
            var from = new DateTime(2024, 3, 4, 10, 0, 0);
            _datafeed.DataFrom = from;
            _datafeed.DataTo = from.AddHours(1);
            _datafeed.ErrorId = -4;
            var answer = new TaskCompletionSource<int>();
            _manager.AsyncGetHistory(_manager.GenerateRequestId(), new DatafeedHistoryRequest(_instrument, TimeFrame.Minute1, from, from.AddMinutes(59)),
                false, (df, id, r, bars) => answer.TrySetResult(bars == null ? id : 0), 0, false);
            Assert.Equal(-4, await answer.Task);

            _datafeed.ErrorId = 0;
            Assert.Equal(60, (await GetWithoutCache(TimeFrame.Minute1, from, from.AddMinutes(59))).Count);
        }

        /// <summary>
        /// A request without an instrument is answered at once, with no datafeed and no bars, also through the bar
        /// cache (the caller doesn't wait for ever).
        /// </summary>
        [Fact]
        public async Task ARequestWithoutAnInstrumentIsAnsweredThroughTheBarCache()
        {
            var from = new DateTime(2024, 3, 4, 10, 0, 0);
            var answer = new TaskCompletionSource<int>();
            _manager.AsyncGetHistory(_manager.GenerateRequestId(), new DatafeedHistoryRequest(null, TimeFrame.Minute1, from, from.AddMinutes(59)),
                false, (df, id, r, bars) => answer.TrySetResult(bars == null ? id : 0), 0, true);
            Assert.Same(answer.Task, await Task.WhenAny(answer.Task, Task.Delay(5000)));
            Assert.Equal(-2, answer.Task.Result);
        }

        [Fact]
        public async Task TheDatafeedIsAskedForAllMinutesOfTheLastHour()
        {
            var from = new DateTime(2024, 3, 4, 10, 0, 0);
            _datafeed.DataFrom = from;
            _datafeed.DataTo = from.AddHours(3);

            var hours = await GetWithoutCache(TimeFrame.Hour1, from, from.AddHours(2));

            Assert.Equal(new[] { from, from.AddHours(1), from.AddHours(2) }, hours.Select(b => b.Timestamp));
            Assert.Equal(Enumerable.Range(1, 60).Sum(), hours[2].Volume);
        }

        [Fact]
        public async Task DaysMakeWeeksThatStartOnMonday()
        {
            var monday = new DateTime(2024, 3, 4);
            _datafeed.DataFrom = monday.AddDays(-2);
            _datafeed.DataTo = monday.AddDays(14);

            var weeks = await GetWithoutCache(TimeFrame.Week1, monday.AddDays(-2), monday.AddDays(13));

            Assert.Equal(new[] { monday.AddDays(-7), monday, monday.AddDays(7) }, weeks.Select(b => b.Timestamp));
            var days = Enumerable.Range(0, 7).Select(d => monday.AddDays(d)).ToList();
            Assert.Equal(TestDatafeed.Price(monday), weeks[1].Open);
            Assert.Equal(TestDatafeed.Price(days[6].AddMinutes(1)), weeks[1].Close);
            Assert.Equal(days.Max(TestDatafeed.Price) + 0.5, weeks[1].High);
            Assert.Equal(7, weeks[1].Volume);
        }

        /// <summary>
        /// A gallery's day and week charts of one instrument ask at once: both get their bars, every time (each
        /// request's locks are released on the lock objects they were taken on).
        /// </summary>
        [Fact]
        public async Task TwoRequestsOfOneInstrumentAtOnceBothGetTheirBars()
        {
            var monday = new DateTime(2020, 1, 6);
            _datafeed.DataFrom = monday.AddDays(-7);
            _datafeed.DataTo = monday.AddYears(5);
            _datafeed.MaxConcurrentRequests = 0;
            await GetWithoutCache(TimeFrame.Day1, monday.AddDays(-7), monday.AddDays(-1));
            for (var i = 0; i < 100; i++, monday = monday.AddDays(14))
            {
                var days = Task.Run(() => GetWithoutCache(TimeFrame.Day1, monday, monday.AddDays(13)));
                var weeks = Task.Run(() => GetWithoutCache(TimeFrame.Week1, monday, monday.AddDays(13)));
                Assert.Equal(14, (await days)?.Count);
                Assert.Equal(2, (await weeks)?.Count);
            }
        }

        [Fact]
        public async Task ACorrectedBarReplacesTheStoredOneUntilItsUpdateIsRemoved()
        {
            var from = new DateTime(2024, 2, 5, 10, 0, 0);
            _datafeed.DataFrom = from;
            _datafeed.DataTo = from.AddHours(1);
            var request = new DatafeedHistoryRequest(_instrument, TimeFrame.Minute1, from, from.AddMinutes(30));
            var corrected = new Bar(from.AddMinutes(5), 1, 2, 0.5, 1.5, 7);

            _manager.UpdateBar(request, corrected);
            var bars = await GetWithoutCache(TimeFrame.Minute1, from, from.AddMinutes(30));

            Assert.Equal(corrected, bars.Single(b => b.Timestamp == corrected.Timestamp));
            var info = _manager.GetBarsUpdateInfos().Single();
            Assert.Same(_instrument, info.Instrument);
            Assert.Equal(new[] { corrected }, _manager.GetBarUpdates(info.DatafeedId, _instrument, TimeFrame.Minute1));

            _manager.RemoveBarUpdates(info.DatafeedId, _instrument, TimeFrame.Minute1, new[] { corrected.Timestamp });
            bars = await GetWithoutCache(TimeFrame.Minute1, from, from.AddMinutes(30));
            Assert.Equal(TestDatafeed.Price(corrected.Timestamp), bars.Single(b => b.Timestamp == corrected.Timestamp).Open);
            Assert.Empty(_manager.GetBarsUpdateInfos());
        }

        [Fact]
        public async Task LongRequestsAreSplitAndOnlyTheMissingPartIsAskedAgain()
        {
            var from = new DateTime(2024, 1, 1);
            _datafeed.DataFrom = from;
            _datafeed.DataTo = from.AddDays(30);

            // 20 days of minutes: more than one datafeed request may carry.
            await GetWithoutCache(TimeFrame.Minute1, from, from.AddDays(20));
            var parts = _datafeed.Requests.ToList();
            Assert.Equal(3, parts.Count);
            Assert.All(parts, p => Assert.True((p.ToDate - p.FromDate).TotalMinutes <= 10000));
            Assert.Equal(from, parts[0].FromDate);
            Assert.Equal(from.AddDays(20), parts[2].ToDate);
            Assert.Equal(parts[0].ToDate, parts[1].FromDate);

            // Inside the stored range nothing is asked; past it, only the rest.
            await GetWithoutCache(TimeFrame.Minute1, from.AddDays(2), from.AddDays(3));
            Assert.Equal(3, _datafeed.Requests.Count);
            var bars = await GetWithoutCache(TimeFrame.Minute1, from.AddDays(19), from.AddDays(21));
            Assert.Equal(4, _datafeed.Requests.Count);
            Assert.Equal(from.AddDays(20), _datafeed.Requests[3].FromDate);
            Assert.Equal(2 * 1440 + 1, bars.Count);
        }
        /// <summary>
        /// An instrument's ATR in a time frame (the Renko, Kagi and point & figure ATR box size) is the average true
        /// range of its last 20 bars of the history; asked again, the cache answers at once.
        /// </summary>
        [Fact]
        public async Task AtrIsTheAverageTrueRangeOfTheLast20BarsAndIsKept()
        {
            _datafeed.DataFrom = DateTime.Today.AddDays(-3);
            _datafeed.DataTo = DateTime.Now;
            _instrument.NativeTickSize = 0.25;
            _instrument.AssignedExchange = Exchanges.Nasdaq;

            var atr = await _manager.ATRAsync(_instrument, TimeFrame.Hour1);

            var bars = (await _manager.GetHistoryAsync(new DatafeedHistoryRequest(_instrument, TimeFrame.Hour1, 21))).ToList();
            var expected = Enumerable.Range(bars.Count - 20, 20).Average(i => Math.Max(bars[i].High, bars[i - 1].Close) - Math.Min(bars[i].Low, bars[i - 1].Close));
            Assert.Equal(expected, atr, 9);
            var again = _manager.ATRAsync(_instrument, TimeFrame.Hour1);
            Assert.True(again.IsCompleted);
            Assert.Equal(atr, again.Result);
        }

        /// <summary>
        /// Renko bricks of an ATR box size are that many of the instrument's ATRs in the source time frame, not the
        /// multiple itself. Half an ATR (about 1.5 here) keeps bricks forming in the test prices' 9-point saw-tooth
        /// whatever the time of day.
        /// </summary>
        [Fact]
        public async Task RenkoBricksOfAnAtrBoxSizeAreThatManyAtrs()
        {
            // NtbVariable reaches the history manager through the running core.
            var core = new Mock<ICore>();
            core.Setup(c => c.HistoryManager).Returns(_manager);
            _datafeed.DataFrom = DateTime.Today.AddDays(-5);
            _datafeed.DataTo = DateTime.Now;
            _instrument.NativeTickSize = 0.25;
            _instrument.AssignedExchange = Exchanges.Nasdaq;
            var previous = CoreInstanse.Current;
            CoreInstanse.SetCore(core.Object);
            try
            {
                var factory = new ValbeZa.HistoryManager.TimeFrames.TimeFrameFactory();
                factory.Init(core.Object);
                var renko = factory.Create(DatafeedHistoryPeriodicity.Renko,
                    new RenkoTimeFrameParameters(TimeFrame.Minute5, new NtbVariable(0.5, NtbVariableType.Atr)));

                var bricks = await GetWithoutCache(renko, DateTime.Now.AddHours(-3), DateTime.Now);
                var atr = await _manager.ATRAsync(_instrument, TimeFrame.Minute5);
                Assert.True(atr > 1.5);
                Assert.True(bricks.Count > 3);
                for (var i = 1; i < bricks.Count - 1; i++)
                    Assert.Equal(atr / 2, Math.Abs(bricks[i].Close - bricks[i].Open), 9);
            }
            finally
            {
                CoreInstanse.SetCore(previous);
            }
        }

        [Fact]
        public async Task TickVolumeRangeAndRenkoBarsAreBuiltOfTheStoredMinutes()
        {
            var from = DateTime.Today.AddDays(-2).AddHours(10);
            _datafeed.DataFrom = from.AddHours(-1);
            _datafeed.DataTo = from.AddHours(2);
            _instrument.NativeTickSize = 0.25;
            var factory = new ValbeZa.HistoryManager.TimeFrames.TimeFrameFactory();
            factory.Init(new Mock<ICore>().Object);
            var renko = factory.Create(DatafeedHistoryPeriodicity.Renko,
                new RenkoTimeFrameParameters(TimeFrame.Minute1, new NtbVariable(1, NtbVariableType.Fixed)));

            // Three minutes (volumes 1, 2, 3…) a bar.
            var ticks = await GetWithoutCache(new TimeFrame(DatafeedHistoryPeriodicity.Tick, 3), from, from.AddHours(1));
            Assert.Equal(20, ticks.Count);
            Assert.Equal(6, ticks[0].Volume);
            Assert.Equal(TestDatafeed.Price(from.AddMinutes(3)), ticks[0].Close);

            // A bar closes once its volume reaches 100.
            var volume = await GetWithoutCache(new TimeFrame(DatafeedHistoryPeriodicity.Volume, 100), from, from.AddHours(1));
            Assert.Equal(Enumerable.Range(1, 60).Sum(), volume.Sum(b => b.Volume));
            Assert.All(volume.Take(volume.Count - 1), b => Assert.InRange(b.Volume, 100, 159));

            // A bar spans at most 4 ticks; the price that opens the next would have gone beyond.
            var range = await GetWithoutCache(new TimeFrame(DatafeedHistoryPeriodicity.Range, 4), from, from.AddHours(1));
            Assert.True(range.Count > 5);
            for (var i = 0; i < range.Count - 1; i++)
            {
                Assert.True(range[i].High - range[i].Low <= 1.0 + 1e-9);
                Assert.True(Math.Max(range[i].High, range[i + 1].Open) - Math.Min(range[i].Low, range[i + 1].Open) > 1.0);
            }

            // Bricks of 1.0: each goes on from the last one's close, or turns at its open.
            var bricks = await GetWithoutCache(renko, from, from.AddHours(1));
            Assert.True(bricks.Count > 5);
            Assert.Equal(TimeFrame.Minute1, _datafeed.Requests.Last().TimeFrame);
            for (var i = 1; i < bricks.Count - 1; i++)
            {
                Assert.Equal(1.0, Math.Abs(bricks[i].Close - bricks[i].Open), 9);
                Assert.True(Math.Abs(bricks[i].Open - bricks[i - 1].Close) < 1e-9 || Math.Abs(bricks[i].Open - bricks[i - 1].Open) < 1e-9);
            }
            Assert.Contains(bricks, b => b.Close < b.Open);

            // Three-line break: each line starts at the last line's top or bottom.
            var lines = await GetWithoutCache(factory.Create(DatafeedHistoryPeriodicity.LineBreak, new LineBreakTimeFrameParameters(TimeFrame.Minute1)), from, from.AddHours(1));
            Assert.True(lines.Count > 5);
            for (var i = 1; i < lines.Count; i++)
                Assert.Contains(lines[i].Open, new[] { lines[i - 1].Open, lines[i - 1].Close });

            // Heikin-Ashi bars have the length of their source time frame's bars.
            var ha = await GetWithoutCache(factory.Create(DatafeedHistoryPeriodicity.HeikinAshi, new HeikinAshiTimeFrameParameters(TimeFrame.Minute5)), from, from.AddHours(1));
            Assert.Equal(TimeFrame.Minute1, _datafeed.Requests.Last().TimeFrame);
            Assert.Equal(new[] { from, from.AddMinutes(5) }, ha.Take(2).Select(b => b.Timestamp));

            // Point & figure with boxes of 1.0 and a 3-box reversal: columns turn, each a box beyond the last one's end.
            var columns = await GetWithoutCache(factory.Create(DatafeedHistoryPeriodicity.PointAndFigure,
                new PointAndFigureTimeFrameParameters(TimeFrame.Minute1, new NtbVariable(1, NtbVariableType.Fixed), 3)), from, from.AddHours(1));
            Assert.True(columns.Count > 1);
            for (var i = 1; i < columns.Count; i++)
            {
                Assert.NotEqual(columns[i - 1].Close > columns[i - 1].Open, columns[i].Close > columns[i].Open);
                Assert.Equal(1.0, Math.Abs(columns[i].Open - columns[i - 1].Close), 9);
            }
        }
    }
}
