using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DRASALIA;
using Moq;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.Tests.ChartManager
{
    /// <summary>
    /// A core whose history manager holds thirty daily bars of the instrument TEST, and charts of them.
    /// </summary>
    public abstract class ChartTestBase
    {
        protected readonly Mock<ICore> _core = new Mock<ICore>();
        protected readonly Instrument _instrument;

        protected ChartTestBase()
        {
            _instrument = new Instrument(_core.Object) { Symbol = "TEST", InstrumentType = InstrumentType.Stock };
            // Thirty daily bars closing at 100, 102, ... 158.
            var store = new BarStore(_instrument, TimeFrame.Day1);
            for (int i = 0; i < 30; i++)
                store.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), 99 + 2 * i, 101 + 2 * i, 98 + 2 * i, 100 + 2 * i, 100));
            var history = new Mock<IHistoryManager>();
            history.Setup(h => h.GetHistoryAsync(It.IsAny<DatafeedHistoryRequest>(), It.IsAny<CancellationToken?>())).Returns(Task.FromResult<IBarStore>(store));
            _core.Setup(c => c.HistoryManager).Returns(history.Object);
            var instruments = new Mock<IInstrumentManager>();
            instruments.Setup(m => m.GetInstrument("TEST")).Returns(_instrument);
            _core.Setup(c => c.InstrumentManager).Returns(instruments.Object);
        }

        protected IChart OpenChart()
        {
            var manager = new ValbeZa.ChartManager.ChartManager();
            manager.Init(_core.Object);
            return OpenChart(manager);
        }

        protected IChart OpenChart(ValbeZa.ChartManager.ChartManager manager)
        {
            var chart = manager.CreateChart(new DatafeedHistoryRequest(_instrument, TimeFrame.Day1, 30));
            for (var wait = DateTime.Now.AddSeconds(20); chart.Bars == null && DateTime.Now < wait; Thread.Sleep(10))
                Application.DoEvents();
            ((Control)chart).Size = new Size(600, 400);
            chart.Zoom(30);
            return chart;
        }

        protected static MarketChart Market(IChart chart)
        {
            return ((Control)chart).Controls.OfType<MarketChart>().Single();
        }
    }
}
