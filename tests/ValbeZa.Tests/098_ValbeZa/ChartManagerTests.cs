using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using DRASALIA;
using Moq;
using ValbeZa.Plugins;
using ValbeZa.Tests.HistoryManager;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class ChartManagerTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "valbeza-charts-" + Guid.NewGuid().ToString("N"));
        private readonly IHistoryManager _history = new ValbeZa.HistoryManager.HistoryManager();
        private readonly Mock<ICore> _core = new Mock<ICore>();

        public void Dispose()
        {
            _history.Unload();
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }

        [Fact]
        public void ChartCreatedForAnInstrumentPaintsTheBarsOfTheHistoryManager()
        {
            var datafeedManager = new Mock<IDatafeedManager>();
            datafeedManager.Setup(m => m.Id).Returns(Guid.NewGuid());
            var datafeed = new HistoryManagerTests.TestDatafeed(datafeedManager.Object);
            var day = DateTime.Today.AddDays(-3);
            datafeed.DataFrom = day;
            datafeed.DataTo = day.AddDays(2);
            var realtime = new Mock<IRealtimeManager>();
            realtime.Setup(r => r.ConnectedConnections).Returns(new IDatafeed[] { datafeed });
            _core.Setup(c => c.GetDataDirectory()).Returns(_root);
            _core.Setup(c => c.RealtimeManager).Returns(realtime.Object);
            _core.Setup(c => c.HistoryManager).Returns(_history);
            _history.Init(_core.Object);
            _history.Load();
            IChartManager manager = new ValbeZa.ChartManager.ChartManager();
            manager.Init(_core.Object);
            var instrument = new Instrument(_core.Object) { Symbol = "TEST", InstrumentType = InstrumentType.Stock };
            var request = new DatafeedHistoryRequest(instrument, TimeFrame.Hour1, day, day.AddDays(2).AddHours(-1));

            IChart chart = manager.CreateChart(request);
            using ((IDisposable)chart)
            {
                Assert.Same(chart, manager.AllCharts.Single());
                // The bars come to the window's thread.
                for (var wait = DateTime.Now.AddSeconds(20); chart.Bars == null && DateTime.Now < wait; Thread.Sleep(10))
                    System.Windows.Forms.Application.DoEvents();

                var expected = _history.GetHistoryAsync(request).Result;
                Assert.Equal(48, chart.Bars.Count);
                Assert.Equal(expected.Select(b => b.Close), chart.Bars.Select(b => b.Close));

                chart.Size = new Size(600, 300);
                chart.Zoom(48);
                using (var image = (Bitmap)chart.Draw2Image(false, false))
                {
                    var market = ((System.Windows.Forms.Control)chart).Controls.OfType<MarketChart>().Single();
                    int painted = 0;
                    for (int i = 0; i < 48; i++)
                    {
                        var bar = chart.Bars[i];
                        if (bar.Open == bar.Close)
                            continue;
                        int x = (int)market.Projection.CoordForValue(i);
                        int y = Geometry.GetYByPrice(market.MainPanel, (bar.Open + bar.Close) / 2);
                        var colour = bar.Close > bar.Open ? ValbeZa.Helper.DefaultColors.Green : ValbeZa.Helper.DefaultColors.Red;
                        Assert.Equal(colour.ToArgb(), image.GetPixel(x, y).ToArgb());
                        painted++;
                    }
                    Assert.True(painted > 40);
                }
            }
            Assert.Empty(manager.AllCharts);
        }

        [Fact]
        public void ChartsOpenWhenTheWorkspaceWasSavedOpenAgainWhenItIsRestored()
        {
            var instrument = new Instrument(_core.Object) { Symbol = "TEST", InstrumentType = InstrumentType.Stock };
            var instruments = new Mock<IInstrumentManager>();
            instruments.Setup(m => m.GetInstrument("TEST")).Returns(instrument);
            _core.Setup(c => c.InstrumentManager).Returns(instruments.Object);
            var saving = new ValbeZa.ChartManager.ChartManager();
            saving.Init(_core.Object);
            using ((IDisposable)saving.CreateChart(new DatafeedHistoryRequest(instrument, new TimeFrame(DatafeedHistoryPeriodicity.Hour, 4), 120)))
            {
                var state = saving.SavePluginWorkspaceState(null);

                var restoring = new ValbeZa.ChartManager.ChartManager();
                restoring.Init(_core.Object);
                restoring.RestorePluginState(state, null);
                var request = restoring.AllCharts.Single().HistoryRequest;
                Assert.Same(instrument, request.Instrument);
                Assert.Equal(new TimeFrame(DatafeedHistoryPeriodicity.Hour, 4), request.TimeFrame);
                ((IDisposable)restoring.AllCharts.Single()).Dispose();
            }
        }

        /// <summary>
        /// A chart whose history came back empty (the history manager then sets its request's bar count to 0) is saved
        /// with no bar count; restoring it opens the chart again, asking for bars anew, instead of failing the start.
        /// </summary>
        [Fact]
        public void ChartWithoutBarsOpensAgainWhenTheWorkspaceIsRestored()
        {
            var instrument = new Instrument(_core.Object) { Symbol = "TEST", InstrumentType = InstrumentType.Stock };
            var instruments = new Mock<IInstrumentManager>();
            instruments.Setup(m => m.GetInstrument("TEST")).Returns(instrument);
            _core.Setup(c => c.InstrumentManager).Returns(instruments.Object);
            var saving = new ValbeZa.ChartManager.ChartManager();
            saving.Init(_core.Object);
            var chart = saving.CreateChart(new DatafeedHistoryRequest(instrument, TimeFrame.Day1, 300));
            using ((IDisposable)chart)
            {
                chart.HistoryRequest.SetBarsCount(0, chart.HistoryRequest.ToDate);
                var state = saving.SavePluginWorkspaceState(null);

                var restoring = new ValbeZa.ChartManager.ChartManager();
                restoring.Init(_core.Object);
                restoring.RestorePluginState(state, null);
                Assert.True(restoring.AllCharts.Single().HistoryRequest.BarsCount > 0);
                ((IDisposable)restoring.AllCharts.Single()).Dispose();
            }
        }
    }
}
