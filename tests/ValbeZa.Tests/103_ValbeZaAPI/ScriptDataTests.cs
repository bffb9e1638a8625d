using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Moq;
using ValbeZa.API;
using ValbeZa.Core;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.RealtimeManager.SimulateDatafeed;
using ValbeZa.Tests.ChartManager;
using ValbeZa.Tests.TradingManager;
using Xunit;

namespace ValbeZa.Tests.ValbeZaAPI
{
    public class ScriptDataTests : ChartTestBase
    {
        /// <summary>
        /// A user indicator that asks for a second instrument's bars (Add in OnBarsRequirements) gets them from the
        /// chart's history manager: its Closes[1][0] is the second instrument's close at each chart bar's time (the
        /// last before it where the second instrument has no bar that day).
        /// </summary>
        [Fact]
        public void UserIndicatorGetsTheClosesOfASecondInstrument()
        {
            var core = ScriptDrawingTests.BuildUserIndicator("OtherClose", @"using System.Drawing;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.Plugins;
namespace ValbeZa.UserCode
{
    public class OtherClose : Indicator
    {
        public IInstrument Other { get; set; }

        protected override void OnBarsRequirements()
        {
            Add(Other, TimeFrame);
        }

        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Blue, ""Other""));
        }

        protected override void OnCalculate()
        {
            Outputs[0].Set(Closes[1][0]);
        }
    }
}
");
            var other = new Instrument(_core.Object) { Symbol = "OTHER", InstrumentType = InstrumentType.Stock };
            // The other instrument closes at 500, 499, ... with no bar on the 11th.
            var otherBars = new BarStore(other, TimeFrame.Day1);
            for (int i = 0; i < 30; i++)
                if (i != 10)
                    otherBars.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), 500 - i, 500 - i, 500 - i, 500 - i, 100));
            Mock.Get(_core.Object.HistoryManager).Setup(h => h.GetHistoryAsync(It.Is<DatafeedHistoryRequest>(r => r.Instrument == other), It.IsAny<CancellationToken?>()))
                .Returns(Task.FromResult<IBarStore>(otherBars));

            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                var indicator = (IndicatorBase)core.ApiManager.CreateIndicator("OtherClose");
                indicator.GetType().GetProperty("Other").SetValue(indicator, other);
                chart.AddIndicator(indicator);
                for (var wait = DateTime.Now.AddSeconds(20); indicator.Outputs.Count == 0 && DateTime.Now < wait; Thread.Sleep(10))
                    Application.DoEvents();

                var closes = Enumerable.Range(0, 30).Select(i => indicator.Outputs[0].GetByIndex(i)).ToArray();
                Assert.Equal(Enumerable.Range(0, 30).Select(i => 500.0 - (i == 10 ? 9 : i)).ToArray(), closes);
            }
        }

        /// <summary>
        /// A script's series checks follow the values: rising and falling over one or more bars, the crossing of a
        /// level (up on the bar that closes above it, down on the bar that closes below it, within the look-back),
        /// and the bar of the highest value.
        /// </summary>
        [Fact]
        public void ScriptsSeriesChecksFollowTheValues()
        {
            // Closes 10, 12, 14, 11, 9, 13.
            var checks = new SeriesChecks { MultiBars = Bars(null, 10, 12, 14, 11, 9, 13) };
            checks.Update();

            Assert.Equal(new[] { false, true, true, false, false, true }, checks.Rising.ToArray());
            Assert.Equal(new[] { false, false, false, true, true, false }, checks.Falling.ToArray());
            Assert.Equal(new[] { false, false, true, false, false, false }, checks.RisingTwoBars.ToArray());
            Assert.Equal(new[] { false, false, true, false, false, true }, checks.CrossAboveLevel.ToArray());
            Assert.Equal(new[] { false, false, false, true, true, false }, checks.CrossBelowLevelWithinTwoBars.ToArray());
            // Bars ago of the highest close of the last three.
            Assert.Equal(new[] { 0, 0, 0, 1, 2, 0 }, checks.HighestOfThree.ToArray());
        }

        /// <summary>
        /// An RSI computed again (a chart's repaint gives it its bars anew, a forced update starts over) keeps its
        /// values: its cached inner SMMAs compute again with it.
        /// </summary>
        [Fact]
        public void RsiKeepsItsValuesWhenComputedAgain()
        {
            var closes = Enumerable.Range(0, 40).Select(i => 100 + 10 * Math.Sin(i / 3.0)).ToArray();
            var rsi = new RSI { Period = 14, MultiBars = Bars(null, closes) };
            rsi.Update();
            var first = Enumerable.Range(0, 40).Select(i => rsi.Default.GetByIndex(i)).ToArray();

            rsi.MultiBars = Bars(null, closes);
            rsi.Update();
            Assert.Equal(first, Enumerable.Range(0, 40).Select(i => rsi.Default.GetByIndex(i)));
            rsi.Update(true);
            Assert.Equal(first, Enumerable.Range(0, 40).Select(i => rsi.Default.GetByIndex(i)));
        }

        /// <summary>
        /// Setting the processing bar indexes of several bars series gives each series its own index.
        /// </summary>
        [Fact]
        public void EachBarsSeriesGetsItsOwnProcessingBarIndex()
        {
            var instrument = new Instrument(_core.Object) { Symbol = "IDX" };
            var multiBars = new MultiBars(null, (IApiDataCombine)null);
            multiBars.AddBars(new ValbeZa.API.Bars(new BarStore(instrument, TimeFrame.Day1)));
            multiBars.AddBars(new ValbeZa.API.Bars(new BarStore(instrument, TimeFrame.Minute1)));
            multiBars.SetIndexes(new BarsSeriesInfoBase[] { new BarsSeriesInfo(instrument, TimeFrame.Day1) { ProcessingBarIndex = 3 }, new BarsSeriesInfo(instrument, TimeFrame.Minute1) { ProcessingBarIndex = 7 } });

            Assert.Equal(7, multiBars.GetProcessingBarIndex(instrument, TimeFrame.Minute1));
        }

        /// <summary>
        /// The outside bars' stop levels stand the stop offset in ticks of the instrument beyond the outside bar.
        /// </summary>
        [Fact]
        public void OutsideBarsStopLevelsStandTheStopOffsetInTicksBeyondTheBar()
        {
            var instrument = new Instrument(_core.Object) { Symbol = "TICK", NativeTickSize = 0.25 };
            var ranges = new[] { (9.0, 11.0), (5.0, 15.0), (6.0, 14.0) };
            var bars = new BarStore(instrument, TimeFrame.Day1);
            for (int i = 0; i < ranges.Length; i++)
                bars.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), 10, ranges[i].Item2, ranges[i].Item1, 10, 100));
            var multiBars = new MultiBars(null, (IApiDataCombine)null);
            multiBars.AddBars(new ValbeZa.API.Bars(bars));
            var outside = new OutsideBars { StopOffset = 2, MultiBars = multiBars };
            outside.Update();

            Assert.Equal(0.25, instrument.TickSize);
            Assert.Equal((15.5, 4.5), (outside.LastHighBeforeOutsideBar.GetByIndex(2), outside.LastLowBeforeOutsideBar.GetByIndex(2)));
        }

        /// <summary>
        /// The price alert indicator's alert, raised when the newest bar reaches its price, goes to the program's alert
        /// manager, which writes it among the alerts of the log.
        /// </summary>
        [Fact]
        public void PriceAlertsAlertReachesTheAlertManager()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-scriptalert-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var alerts = new List<InfoLogMessage>();
            core.Log.InfoRecordAdded += (s, e) => alerts.Add(e.Message);

            var instrument = new Instrument(core) { Symbol = "ALRT", InstrumentType = InstrumentType.Stock };
            var indicator = new PriceAlert { Price = 13, ShowTriggerLine = false, MultiBars = Bars(instrument, 10, 12, 14, 13) };
            indicator.Update();

            var alert = Assert.Single(alerts, m => m.LogLevel == InfoLogLevel.Alert);
            Assert.Equal("ALRT: price 13 reached", alert.Message);
        }

        /// <summary>
        /// A click on a strategy's entry signal in its chart's action bar reaches the strategy (OnChartBuySellAction),
        /// with the strategy's chart, the signal and the action: the user strategy marks the click with a dot there.
        /// </summary>
        [Fact]
        public void ClickOnAStrategysSignalReachesTheStrategy()
        {
            var core = BacktesterTests.CompileStrategy("SignalDots", @"
        protected override void OnCalculate()
        {
            if (ProcessingBarIndex == 0)
                Chart.SetBuySellActions(new[] { new ChartBuySellEntrySignalDesc(""Breakout"") });
        }

        protected override void OnChartBuySellAction(Chart chart, ChartBuySellEntrySignalDesc signal, ChartBuySellAction action)
        {
            if (chart == Chart)
                AddChartDot(signal.Name + "" "" + action, true, 0, Close[0], System.Drawing.Color.Green, true);
        }", "");
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC", PointValue = 1, NativeTickSize = 0.01 };
            core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Quotes", DatafeedManager = new TradingManagerTests.QuotesManager(core) }, true, false).Wait();
            var simulation = (SimulationAccountDatafeedManager)core.GetPluginById(new Guid("037BEE7B-B47B-4f28-99D2-29DB1EEB8810"));
            core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Paper", DatafeedManager = simulation }, true, false).Wait();
            var bars = new BarStore(instrument, TimeFrame.Day1);
            for (int i = 0; i < 3; i++)
                bars.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), 100 + i, 100 + i, 100 + i, 100 + i, 100));
            _core.Setup(c => c.StrategyManager).Returns(core.StrategyManager);
            _core.Setup(c => c.TradingManager).Returns(core.TradingManager);
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                chart.SetStrategy(core.StrategyManager.StartStrategy(instrument, TimeFrame.Day1, core.ApiManager.CreateStrategy("SignalDots"), chart, bars));
                var bar = ((Control)chart).Controls.Cast<Control>().Single(c => c.GetType().Name == "ActionBarControl");
                // The signal's Buy stands first on the action bar.
                foreach (var step in new[] { Tuple.Create("OnMouseMove", MouseButtons.None), Tuple.Create("OnMouseDown", MouseButtons.Left), Tuple.Create("OnMouseUp", MouseButtons.Left) })
                    typeof(Control).GetMethod(step.Item1, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(bar, new object[] { new MouseEventArgs(step.Item2, 1, 10, 10, 0) });

                var dot = Assert.Single(chart.GetDrawObjects().OfType<IDot>());
                Assert.Equal("Breakout Buy", dot.Tag);
                Assert.Equal((new DateTime(2024, 1, 3), 102.0), (dot.X, dot.Y));
            }
        }

        private static MultiBars Bars(IInstrument instrument, params double[] closes)
        {
            var store = new BarStore(instrument, TimeFrame.Day1);
            for (int i = 0; i < closes.Length; i++)
                store.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), closes[i], closes[i], closes[i], closes[i], 100));
            var multiBars = new MultiBars(null, (IApiDataCombine)null);
            multiBars.AddBars(new ValbeZa.API.Bars(store));
            return multiBars;
        }

        /// <summary>
        /// Keeps, per bar, what the series checks of the scripting API say of its closes.
        /// </summary>
        private sealed class SeriesChecks : Indicator
        {
            public readonly List<bool> Rising = new List<bool>(), Falling = new List<bool>(), RisingTwoBars = new List<bool>();
            public readonly List<bool> CrossAboveLevel = new List<bool>(), CrossBelowLevelWithinTwoBars = new List<bool>();
            public readonly List<int> HighestOfThree = new List<int>();

            protected override void OnCalculate()
            {
                Rising.Add(ProcessingBarIndex > 0 && IsSeriesRising(Close));
                Falling.Add(ProcessingBarIndex > 0 && IsSeriesFalling(Close));
                RisingTwoBars.Add(ProcessingBarIndex > 1 && IsSeriesRising(Close, 2));
                CrossAboveLevel.Add(ProcessingBarIndex > 0 && CrossAbove(Close, 12.5, 1));
                CrossBelowLevelWithinTwoBars.Add(ProcessingBarIndex > 0 && CrossBelow(Close, 12.5, 2));
                HighestOfThree.Add(GetSeriesHighestValue(Close, Math.Min(3, ProcessingBarIndex + 1)));
            }
        }
    }
}
