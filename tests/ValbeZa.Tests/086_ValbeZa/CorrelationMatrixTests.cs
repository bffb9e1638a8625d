using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Moq;
using ValbeZa.CorrelationMatrix;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.CorrelationMatrix
{
    public class CorrelationMatrixTests
    {
        /// <summary>
        /// The matrix window loads the instruments' daily closes through the history manager; each cell is
        /// Pearson's coefficient of its pair's closes at the bar times both have, over the last Period bars.
        /// </summary>
        [Fact]
        public void MatrixShowsCorrelationOfTwoGivenSeries()
        {
            var core = new Mock<ICore>();
            var closes = new Dictionary<string, double[]>
            {
                { "AAA", new[] { 50.0, 1, 2, 3, 4, 5 } },
                { "BBB", new[] { 2.0, 4, 5, 4, 5 } },
                { "CCC", new[] { 5.0, 4, 3, 2, 1 } },
            };
            var history = new Mock<IHistoryManager>();
            foreach (var pair in closes)
            {
                var instrument = new Instrument(core.Object) { Symbol = pair.Key };
                core.Setup(c => c.InstrumentManager.GetInstrument(pair.Key)).Returns(instrument);
                var store = new BarStore(instrument, TimeFrame.Day1);
                var first = new DateTime(2026, 3, 2).AddDays(5 - pair.Value.Length);
                store.AddRange(pair.Value.Select((close, i) => new Bar(first.AddDays(i), close, close, close, close, 100)));
                history.Setup(h => h.GetHistoryAsync(It.Is<DatafeedHistoryRequest>(r => r.Instrument == instrument), It.IsAny<CancellationToken?>())).Returns(Task.FromResult<IBarStore>(store));
            }
            core.Setup(c => c.HistoryManager).Returns(history.Object);
            var manager = new Manager();
            manager.Init(core.Object);

            var state = new CorrelationMatrixWorkspaceItemState { Symbols = closes.Keys.ToList(), Period = 5 };
            var matrix = (CorrelationMatrixControl)manager.Restore(state, null);
            matrix.LoadTask.Wait();

            var rows = matrix.Grid.Rows;
            Assert.Equal(3, rows.Count);
            Assert.Equal((1.0).ToString("0.00"), rows[0].Cells["AAA"].Value);
            Assert.Equal((6 / Math.Sqrt(60)).ToString("0.00"), rows[0].Cells["BBB"].Value);
            Assert.Equal((6 / Math.Sqrt(60)).ToString("0.00"), rows[1].Cells["AAA"].Value);
            Assert.Equal((-1.0).ToString("0.00"), rows[0].Cells["CCC"].Value);
            Assert.Equal(System.Drawing.Color.LightCoral, rows[0].Cells["CCC"].Style.BackColor);
        }
    }
}
