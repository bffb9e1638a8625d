using System;
using System.Linq;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Tests.ValmeTor;
using ValmeTor.EntryEscorts;
using ValmeTor.Gold.AnalyzerEscort;
using Xunit;

namespace ValbeZa.Tests.ValmeTorGold
{
    public class AnalyzerEscortColumnTests
    {
        /// <summary>
        /// The column runs its session's entry escorts over the bars and shows each one's state; an escort's
        /// long signal becomes the cell's text, and activating it places the escort's entry order.
        /// </summary>
        [Fact]
        public void TheColumnShowsEachEscortsStateAndItsSignalPlacesTheEntryOrder()
        {
            var core = HedgeEscortTests.Trade(out var instrument, out var quotes);
            var entry = new Entry_ManualMode();
            AnalyzerEscortManager.Get(core).SetupManager.GetAllEntries("Day").escorts.Add(entry);
            var store = new BarStore(instrument, TimeFrame.Day1);
            for (int i = 0; i < 12; i++)
                store.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), 100, 101, 99, 100.5, 100));
            var multiBars = new MultiBars(null, (IApiDataCombine)null);
            multiBars.AddBars(new Bars(store));
            var column = new AnalyzerEscortColumn { Session = "Day", MultiBars = multiBars };

            column.Update();
            Assert.Null(column.Text);
            Assert.Equal("Entry_ManualMode: no signal", column.GetTooltip(null));

            entry.SetLong(101.5);
            store.Add(new Bar(new DateTime(2024, 1, 13), 100.5, 101.2, 100.2, 101, 100));
            column.Update();
            Assert.Equal("Long Entry_ManualMode 101.50", column.Text);
            Assert.Equal("Entry_ManualMode: Long Entry_ManualMode 101.50", column.GetTooltip(null));

            column.ActivateSignal();
            var order = core.TradingManager.RegisteredOrders.Single(o => o.Name == "Entry_ManualMode");
            Assert.Equal(OrderDirection.Buy, order.OrderDirection);
            Assert.Equal(OrderType.Stop, order.Type);
            Assert.Equal(101.5, order.StopPrice);

            column.SignalDirection = SignalType.Short;
            Assert.Equal("", column.Text);
        }
    }
}
