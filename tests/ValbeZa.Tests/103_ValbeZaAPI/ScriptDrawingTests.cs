using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using ValbeZa.API;
using ValbeZa.Core;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.RealtimeManager.SimulateDatafeed;
using ValbeZa.Tests.ChartManager;
using ValbeZa.Tests.TradingManager;
using Xunit;

namespace ValbeZa.Tests.ValbeZaAPI
{
    public class ScriptDrawingTests : ChartTestBase
    {
        /// <summary>
        /// A user indicator compiled from the user project marks each new high with a dot (by bars ago) and joins
        /// the first and last close with an arrow line: its drawings stand on the chart it is added to.
        /// </summary>
        [Fact]
        public void UserIndicatorsDotsAndArrowLineStandOnItsChart()
        {
            var core = BuildUserIndicator("NewHighDots", @"using System.Drawing;
using ValbeZa.Custom;
namespace ValbeZa.UserCode
{
    public class NewHighDots : Indicator
    {
        protected override void OnCalculate()
        {
            if (ProcessingBarIndex == 0)
                return;
            if (High[0] > High[1])
                AddChartDot(""high"" + ProcessingBarIndex, true, 0, High[0] + 1, Color.Blue, true);
            if (ProcessingBarIndex == Bars.Count - 1)
                AddChartArrowLine(""trend"", true, ProcessingBarIndex, Close[ProcessingBarIndex], 0, Close[0], Color.Red, System.Drawing.Drawing2D.DashStyle.Solid, 2, true);
        }
    }
}
");

            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                chart.AddIndicator(core.ApiManager.CreateIndicator("NewHighDots"));

                var drawings = chart.GetDrawObjects().ToList();
                // Every bar after the first makes a new high (101, 103, ... 159): a dot a point above each.
                var dots = drawings.OfType<IDot>().OrderBy(d => d.X).ToList();
                Assert.Equal(29, dots.Count);
                Assert.Equal(new DateTime(2024, 1, 2), dots[0].X);
                Assert.Equal(104, dots[0].Y);
                Assert.Equal(new DateTime(2024, 1, 30), dots[28].X);
                var line = Assert.Single(drawings.OfType<IArrowLine>());
                Assert.Equal(new DateTime(2024, 1, 1), line.X1);
                Assert.Equal(100, line.Y1);
                Assert.Equal(new DateTime(2024, 1, 30), line.X2);
                Assert.Equal(158, line.Y2);
            }
        }

        /// <summary>
        /// A user strategy started by the strategy manager on a chart marks the bars that close up with a dot (by bars
        /// ago) on that chart.
        /// </summary>
        [Fact]
        public void UserStrategyStartedOnAChartDrawsOnIt()
        {
            var core = BacktesterTests.CompileStrategy("UpDots", @"
        protected override void OnCalculate()
        {
            if (ProcessingBarIndex > 0 && Close[0] > Close[1])
                AddChartDot(""up"" + ProcessingBarIndex, true, 0, Close[0], System.Drawing.Color.Green, true);
        }", "");
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC", PointValue = 1, NativeTickSize = 0.01 };
            var quotesConnection = new AccountConnection { ConnectionName = "Quotes", DatafeedManager = new TradingManagerTests.QuotesManager(core) };
            core.RealtimeManager.ConnectDatafeedAsync(quotesConnection, true, false).Wait();
            var simulation = (SimulationAccountDatafeedManager)core.GetPluginById(new Guid("037BEE7B-B47B-4f28-99D2-29DB1EEB8810"));
            core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Paper", DatafeedManager = simulation }, true, false).Wait();
            var bars = new BarStore(instrument, TimeFrame.Day1);
            var closes = new[] { 100, 101, 102, 101, 100, 101.0 };
            for (int i = 0; i < closes.Length; i++)
                bars.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), closes[i], closes[i], closes[i], closes[i], 100));

            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                Assert.NotNull(core.StrategyManager.StartStrategy(instrument, TimeFrame.Day1, core.ApiManager.CreateStrategy("UpDots"), chart, bars));

                var dots = chart.GetDrawObjects().OfType<IDot>().OrderBy(d => d.X).ToList();
                Assert.Equal(new[] { new DateTime(2024, 1, 2), new DateTime(2024, 1, 3), new DateTime(2024, 1, 6) }, dots.Select(d => d.X).ToArray());
                Assert.Equal(new[] { 101, 102, 101.0 }, dots.Select(d => d.Y).ToArray());
            }
        }

        /// <summary>
        /// A core whose user project holds the indicator, built.
        /// </summary>
        internal static ACore BuildUserIndicator(string name, string source)
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-scriptdrawings-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var scripts = core.ApiManager.SciptManager;
            scripts.UserProject.CreateIndicator(name, source);
            Assert.DoesNotContain(scripts.Build().Errors.Cast<CompilerError>(), e => !e.IsWarning);
            return core;
        }

        /// <summary>
        /// A user oscillator's level line (AddLine in OnInit) stands on its chart as a horizontal line at its level,
        /// once, also after the chart's bars are loaded again.
        /// </summary>
        [Fact]
        public void UserIndicatorsLevelLineStandsOnItsChart()
        {
            var core = BuildUserIndicator("MidLevel", @"using System.Drawing;
using ValbeZa.API;
using ValbeZa.Custom;
namespace ValbeZa.UserCode
{
    public class MidLevel : Indicator
    {
        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Blue, ""Close""));
            AddLine(new LevelLine(Color.Green, 130, ""Mid""));
        }

        protected override void OnCalculate()
        {
            Outputs[0].Set(Close[0]);
        }
    }
}
");
            var chart = OpenChart();
            using ((IDisposable)chart)
            {
                var indicator = (IndicatorBase)core.ApiManager.CreateIndicator("MidLevel");
                chart.AddIndicator(indicator);
                chart.ReloadChart();
                for (var wait = DateTime.Now.AddSeconds(20); chart.HistoryRequestPending != null && DateTime.Now < wait; System.Threading.Thread.Sleep(10))
                    System.Windows.Forms.Application.DoEvents();

                var line = Assert.Single(chart.GetDrawObjects().OfType<IHorizontalLine>());
                Assert.Equal(130, line.Y);
                Assert.Equal(130, Assert.Single(indicator.Lines).Value);
            }
        }
    }
}
