using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Moq;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Controls;
using ValbeZa.Controls.EditTradingData;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaControls
{
    public class TradeViewTests
    {
        private static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>
        /// The trade panel shows the trade; taking the edits writes them back, a missing entry price being the
        /// open of the bar at the entry date, rounded to the tick, and an empty reason "none".
        /// </summary>
        [Fact]
        public void TradePanelWritesEditsBackAndFillsAMissingEntryPriceFromHistory()
        {
            var when = new DateTime(2024, 3, 4, 10, 0, 0);
            var core = new Mock<ICore>();
            var history = new Mock<IHistoryManager>();
            var instrument = new Instrument(core.Object) { Symbol = "ES", NativeTickSize = 0.25 };
            var bars = new BarStore(instrument, TimeFrame.Day1) { new Bar(when.AddDays(-1), 90, 91, 89, 90, 5), new Bar(when, 100.1, 102, 100, 101, 5) };
            history.Setup(h => h.GetHistoryAsync(It.IsAny<DatafeedHistoryRequest>(), It.IsAny<CancellationToken?>())).ReturnsAsync(bars);
            core.Setup(c => c.HistoryManager).Returns(history.Object);
            core.Setup(c => c.DefaultTimeFrame).Returns((TimeFrame)TimeFrame.Day1);
            var trade = new ValbeZa.Helper.TradingManager.Trade { Instrument = instrument, Type = PositionType.Short, Quantity = 3, ExitPrice = 105, CreatedDateTime = when, ExitReason = "target" };
            var previous = CoreInstanse.Current;
            CoreInstanse.SetCore(core.Object);
            try
            {
                using (var form = new Form())
                {
                    var panel = (Control)Activator.CreateInstance(typeof(CtlTradeView).Assembly.GetType("ValbeZa.Controls.TradeViews.TradeViewUserControl"), trade, EditTradingDataMode.EditAll);
                    form.Controls.Add(panel);
                    form.Show();
                    var view = panel.Controls.OfType<CtlTradeView>().Single();

                    Assert.Equal(105m, Field<NNumericUpDown>(view, "nExitPrice").Value);
                    Assert.True(view.Enabled);
                    Assert.True(panel.Controls.OfType<NButton>().Single(b => b.DialogResult == DialogResult.OK).Enabled);
                    Field<NNumericUpDown>(view, "nQuantity").Value = 4;
                    view.UpdateFromUI();

                    Assert.Same(trade, view.Trade);
                    Assert.Equal(4, trade.Quantity);
                    Assert.Equal(PositionType.Short, trade.Type);
                    Assert.Equal(100.0, trade.EntryPrice);
                    Assert.Equal("none", trade.EntryReason);
                    Assert.Equal("target", trade.ExitReason);
                }
            }
            finally
            {
                CoreInstanse.SetCore(previous);
            }
        }

        /// <summary>
        /// A new trade entered without an entry price takes the open of the entered instrument's bar at the
        /// entered date.
        /// </summary>
        [Fact]
        public void NewTradeWithoutEntryPriceTakesTheEnteredInstrumentsOpenAtTheEnteredDate()
        {
            var when = new DateTime(2024, 3, 4, 10, 0, 0);
            var core = new Mock<ICore>();
            var history = new Mock<IHistoryManager>();
            var instrument = new Instrument(core.Object) { Symbol = "ES", NativeTickSize = 0.25 };
            var bars = new BarStore(instrument, TimeFrame.Day1) { new Bar(when.AddDays(-1), 90.1, 91, 89, 90, 5), new Bar(when, 100.1, 102, 100, 101, 5) };
            history.Setup(h => h.GetHistoryAsync(It.IsAny<DatafeedHistoryRequest>(), It.IsAny<CancellationToken?>())).ReturnsAsync(bars);
            core.Setup(c => c.HistoryManager).Returns(history.Object);
            core.Setup(c => c.DefaultTimeFrame).Returns((TimeFrame)TimeFrame.Day1);
            var trade = new ValbeZa.Helper.TradingManager.Trade { Type = PositionType.Long };
            var previous = CoreInstanse.Current;
            CoreInstanse.SetCore(core.Object);
            try
            {
                using (var form = new Form())
                {
                    var panel = (Control)Activator.CreateInstance(typeof(CtlTradeView).Assembly.GetType("ValbeZa.Controls.TradeViews.TradeViewUserControl"), trade, EditTradingDataMode.EditAll);
                    form.Controls.Add(panel);
                    form.Show();
                    var view = panel.Controls.OfType<CtlTradeView>().Single();
                    Field<CtlInstrumentInput>(view, "instrumentInput").Value = instrument;
                    Field<AlroniaDateTimePicker>(view, "timeToDate1").DateTime = when.AddDays(-1);
                    view.UpdateFromUI();

                    Assert.Same(instrument, trade.Instrument);
                    Assert.Equal(90.0, trade.EntryPrice);
                }
            }
            finally
            {
                CoreInstanse.SetCore(previous);
            }
        }
    }
}
