using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Core;
using ValbeZa.Plugins;
using ValbeZa.Tests.TradingManager;
using ValmeTor.TradingJournal;
using Xunit;

namespace ValbeZa.Tests.TradingJournal
{
    public class TradePageTests
    {
        /// <summary>
        /// The journal's Summary tab pages its trades, one trade page each: the fill, symbol, profit (green for a
        /// gain, red for a loss) and, without an initial stop, no R-multiple.
        /// </summary>
        [Fact]
        public void SummaryPagesTradesOnTradePages()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-tradepage-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "Abc Inc", PointValue = 1 };
            core.InstrumentManager.SaveInstrument(instrument, null, default(ChangedInstrumentProperties));
            var quotes = TradingManagerTests.ConnectPaper(core, instrument, 100);
            Trade(core, instrument, OrderDirection.Buy, 3);
            quotes.Quote(instrument, 104.5);
            core.TradingManager.Flat(core.TradingManager.GetAccount(instrument), instrument);
            Trade(core, instrument, OrderDirection.Sell, 1);
            quotes.Quote(instrument, 106);
            core.TradingManager.Flat(core.TradingManager.GetAccount(instrument), instrument);

            var journal = core.Plugins.OfType<TradingJournalManager>().Single();
            var window = (Control)journal.Restore(new TradingJournalWorkspaceItemState { WorkspaceContext = "Default" }, null);
            var collection = Descendants(window).Single(c => c.Name == "CtlTradeCollection");
            var paging = Descendants(collection).OfType<PagingPanel>().Single();
            Assert.Equal(2, paging.PagesCount);

            var pages = new[] { 1, 2 }.Select(page =>
            {
                paging.Page = page;
                var view = Descendants(collection).Single(c => c.Name == "CtlTradeView");
                return Descendants(view).Where(c => !string.IsNullOrEmpty(c.Name)).ToDictionary(c => c.Name, c => c);
            }).ToList();
            var bought = pages.Single(p => p["Entry"].Text.Contains("Buy 3 ABC Abc Inc @ 100"));
            var sold = pages.Single(p => p["Entry"].Text.Contains("Sell 1 ABC Abc Inc @ 104.5"));
            Assert.Equal("ABC", bought["Name"].Text);
            Assert.Equal("Abc Inc", bought["Description"].Text);
            Assert.Equal(Color.Green.ToArgb(), bought["PlAbs"].ForeColor.ToArgb());
            Assert.Equal(Color.Red.ToArgb(), sold["PlAbs"].ForeColor.ToArgb());
            Assert.Equal((13.5).ToString(), bought["PlAbs"].Text);
            Assert.Equal((-1.5).ToString(), sold["PlAbs"].Text);
            Assert.Equal("n/a", bought["r1"].Text);
        }

        /// <summary>
        /// A trade's page gives its best and worst open profit, from the prices quoted while it was open: a buy of
        /// 3 at 100 that saw 104.5 and 99 and was closed at 103 shows an MFE of 13.5 / 300 (4.5%), an MAE of -3 /
        /// 300 (-1%) and 13.5 - 9 = 4.5 not collected; its end-trade drawdown, which has no percentage, shows
        /// its time alone.
        /// </summary>
        [Fact]
        public void TradePageShowsTheBestAndWorstOpenProfitTheTradeSaw()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-tradepeaks-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var instrument = new Instrument(core) { Symbol = "PKS", Name = "Peaks", PointValue = 1 };
            core.InstrumentManager.SaveInstrument(instrument, null, default(ChangedInstrumentProperties));
            var quotes = TradingManagerTests.ConnectPaper(core, instrument, 100);
            Trade(core, instrument, OrderDirection.Buy, 3);
            foreach (var price in new[] { 104.5, 99, 103 })
                quotes.Quote(instrument, price);
            core.TradingManager.Flat(core.TradingManager.GetAccount(instrument), instrument);

            var journal = core.Plugins.OfType<TradingJournalManager>().Single();
            var window = (Control)journal.Restore(new TradingJournalWorkspaceItemState { WorkspaceContext = "Default" }, null);
            var view = Descendants(Descendants(window).Single(c => c.Name == "CtlTradeCollection")).Single(c => c.Name == "CtlTradeView");
            var fields = Descendants(view).Where(c => !string.IsNullOrEmpty(c.Name)).ToDictionary(c => c.Name, c => c);
            Assert.EndsWith((4.5).ToString() + "%", fields["mfe1"].Text);
            Assert.Equal("-1%", fields["mae1"].Text);
            Assert.Matches(@"^-?\d+[dhms]( \d+[hms])?$", fields["etd1"].Text);
            Assert.StartsWith((4.5).ToString() + " (", fields["PLnotCollected"].Text);
        }

        private static void Trade(ICore core, Instrument instrument, OrderDirection direction, int quantity)
        {
            core.TradingManager.SubmitOrder(new Order4Place { Instrument = instrument, OrderDirection = direction, Quantity = quantity, Type = OrderType.Market, Mode = OrderMode.Direct, Tif = TimeInForce.Day }, true);
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }
    }
}
