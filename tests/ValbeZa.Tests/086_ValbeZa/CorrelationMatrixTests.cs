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
            var rows = Matrix(new Dictionary<string, double[]>
            {
                { "AAA", new[] { 50.0, 1, 2, 3, 4, 5 } },
                { "BBB", new[] { 2.0, 4, 5, 4, 5 } },
                { "CCC", new[] { 5.0, 4, 3, 2, 1 } },
            }, 5);

            Assert.Equal(3, rows.Count);
            Assert.Equal((1.0).ToString("0.00"), rows[0].Cells["AAA"].Value);
            Assert.Equal((6 / Math.Sqrt(60)).ToString("0.00"), rows[0].Cells["BBB"].Value);
            Assert.Equal((6 / Math.Sqrt(60)).ToString("0.00"), rows[1].Cells["AAA"].Value);
            Assert.Equal((-1.0).ToString("0.00"), rows[0].Cells["CCC"].Value);
            Assert.Equal(System.Drawing.Color.LightCoral, rows[0].Cells["CCC"].Style.BackColor);
        }

        /// <summary>
        /// A flat series has no coefficient, nor a pair with a single common bar time; the period keeps
        /// only the last bars both have.
        /// </summary>
        [Fact]
        public void CellsStayEmptyWithoutVariationOrCommonBarsAndPeriodTakesLastBars()
        {
            var rows = Matrix(new Dictionary<string, double[]>
            {
                { "AAA", new[] { 9.0, 1, 1, 2, 3 } },
                { "FLAT", new[] { 7.0, 7, 7, 7, 7 } },
                { "ONE", new[] { 3.0 } },
                { "DDD", new[] { 1.0, 5, 2, 4, 6 } },
            }, 3);

            Assert.Equal("", rows[0].Cells["FLAT"].Value);
            Assert.Equal("", rows[0].Cells["ONE"].Value);
            Assert.Equal((1.0).ToString("0.00"), rows[0].Cells["DDD"].Value);
        }

        private static System.Windows.Forms.DataGridViewRowCollection Matrix(Dictionary<string, double[]> closes, int period)
        {
            var core = new Mock<ICore>();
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

            var state = new CorrelationMatrixWorkspaceItemState { Symbols = closes.Keys.ToList(), Period = period };
            var matrix = (CorrelationMatrixControl)manager.Restore(state, null);
            matrix.LoadTask.Wait();
            return matrix.Grid.Rows;
        }
    }
}
