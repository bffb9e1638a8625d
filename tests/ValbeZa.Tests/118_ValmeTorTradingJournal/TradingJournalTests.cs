using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Chart = System.Windows.Forms.DataVisualization.Charting.Chart;
using ValbeZa.Core;
using ValbeZa.Helper.TradingManager;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Statistics;
using ValbeZa.RealtimeManager.SimulateDatafeed;
using ValbeZa.Tests.TradingManager;
using ValmeTor.TradingJournal;
using Xunit;

namespace ValbeZa.Tests.TradingJournal
{
    public class TradingJournalTests
    {
        /// <summary>
        /// The core creates the journal plug-in; a trade bought and flattened on the simulation account is
        /// kept in the journal's database and the journal window lists it with its profit, also after a
        /// restart.
        /// </summary>
        [Fact]
        public void JournalShowsClosedTrade()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-journal-" + Guid.NewGuid().ToString("N"));
            var args = new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" };
            var core = new ACore();
            core.Load(args);
            var instrument = new Instrument(core) { Symbol = "ABC", Name = "ABC", PointValue = 1 };
            core.InstrumentManager.SaveInstrument(instrument, null, default(ChangedInstrumentProperties));
            var quotesConnection = new AccountConnection { ConnectionName = "Quotes", DatafeedManager = new TradingManagerTests.QuotesManager(core) };
            core.RealtimeManager.ConnectDatafeedAsync(quotesConnection, true, false).Wait();
            var quotes = (TradingManagerTests.QuotesDatafeed)core.RealtimeManager.GetDatafeed(quotesConnection);
            var simulation = (SimulationAccountDatafeedManager)core.GetPluginById(new Guid("037BEE7B-B47B-4f28-99D2-29DB1EEB8810"));
            core.RealtimeManager.ConnectDatafeedAsync(new AccountConnection { ConnectionName = "Paper", DatafeedManager = simulation }, true, false).Wait();
            quotes.Quote(instrument, 100);
            core.TradingManager.SubmitOrder(new Order4Place { Instrument = instrument, OrderDirection = OrderDirection.Buy, Quantity = 3, Type = OrderType.Market, Mode = OrderMode.Direct, Tif = TimeInForce.Day }, true);
            quotes.Quote(instrument, 104.5);
            core.TradingManager.Flat(core.TradingManager.GetAccount(instrument), instrument);

            foreach (var running in new[] { core, Restart(args) })
            {
                var journal = Assert.IsType<TradingJournalManager>(running.Plugins.Single(p => p.Name == "Trading Journal"));
                var window = (Control)journal.Restore(new TradingJournalWorkspaceItemState { WorkspaceContext = "Default" }, null);
                var row = Descendants(window).OfType<DataGridView>().Single(g => g.Name == "grdTrades").Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal("Paper", row.Cells["Account"].Value);
                Assert.Equal("ABC", row.Cells["Instrument"].Value);
                Assert.Equal(PositionType.Long, row.Cells["Side"].Value);
                Assert.Equal(3, row.Cells["Size"].Value);
                Assert.Equal(104.5, row.Cells["Exitprice"].Value);
                Assert.Equal((13.5).ToString("N2"), row.Cells["Profit"].Value);
            }

            // The trading manager numbers its trade states afresh after a restart: the journal keeps the new one too.
            var later = Restart(args);
            var again = new Instrument(later) { Symbol = "ABC", Name = "ABC", PointValue = 1 };
            var laterQuotes = TradingManagerTests.ConnectPaper(later, again, 100);
            later.TradingManager.SubmitOrder(new Order4Place { Instrument = again, OrderDirection = OrderDirection.Buy, Quantity = 1, Type = OrderType.Market, Mode = OrderMode.Direct, Tif = TimeInForce.Day }, true);
            laterQuotes.Quote(again, 101);
            later.TradingManager.Flat(later.TradingManager.GetAccount(again), again);
            var controls = Descendants((Control)later.Plugins.OfType<TradingJournalManager>().Single().Restore(new TradingJournalWorkspaceItemState { WorkspaceContext = "Default" }, null)).ToList();
            var rows = controls.OfType<DataGridView>().Single(g => g.Name == "grdTrades").Rows;
            Assert.Equal(new[] { 104.5, 101 }, rows.Cast<DataGridViewRow>().Select(r => (double)r.Cells["Exitprice"].Value).OrderByDescending(p => p));

            // The summary tab: two trades won, none lost; the profit of the day and of the month is both trades' profit.
            var winLoss = controls.Single(c => c.Name == "wLChart").Controls.OfType<Chart>().Single();
            winLoss.DataBind();
            Assert.Equal(new[] { 2.0, 0.0 }, winLoss.Series.Select(s => s.Points.Single().YValues[0]));
            var periods = controls.Where(c => c.Name == "CtlPeriodPnL").Select(c => c.Controls.OfType<Chart>().Single().Series[0].Points).ToList();
            Assert.Equal(2, periods.Count);
            Assert.All(periods, points => Assert.Equal(13.5 + 1, points.Sum(p => p.YValues[0]), 6));

            // The key metrics: ABC with no open trade and two closed ones; its statistics count both as long
            // winners with their profit.
            var keyMetrics = controls.Single(c => c.Name == "CtlKeyMetrics");
            var metrics = keyMetrics.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Single(r => !r.IsNewRow);
            Assert.Equal(new object[] { "ABC", 0, 2, 0.0 }, metrics.Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            var provider = (IStatisticProvider)keyMetrics;
            var summary = provider.CreateStatisticResultProcessor().GenerateSummary(provider.GetResultSet(), provider.GetViewType(), provider.GetTradesFilter());
            Assert.Equal(2, summary.EKIVCKdXMP.Trades.Count(t => t.IsWinner == true));
            Assert.Empty(summary.VnpVENC8nh.Trades);
            Assert.Equal((13.5 + 1) / 2, summary.JEqVDSQV4v.RadsIYELSA(t => t.Profit), 6);
        }

        /// <summary>
        /// A journal template with time frames lists only the trades entered on one of them.
        /// </summary>
        [Fact]
        public void JournalTemplateListsOnlyTheTradesOfItsTimeFrames()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-journal-" + Guid.NewGuid().ToString("N"));
            var core = Restart(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var abc = new Instrument(core) { Symbol = "ABC", Name = "ABC", PointValue = 1 };
            var xyz = new Instrument(core) { Symbol = "XYZ", Name = "XYZ", PointValue = 1 };
            core.InstrumentManager.SaveInstrument(abc, null, default(ChangedInstrumentProperties));
            core.InstrumentManager.SaveInstrument(xyz, null, default(ChangedInstrumentProperties));
            var quotes = TradingManagerTests.ConnectPaper(core, abc, 100);
            quotes.Quote(xyz, 50);
            foreach (var trade in new[] { Tuple.Create(abc, new TimeFrame(DatafeedHistoryPeriodicity.Minute, 5)), Tuple.Create(xyz, new TimeFrame(DatafeedHistoryPeriodicity.Hour, 1)) })
            {
                core.TradingManager.SubmitOrder(new Order4Place { Instrument = trade.Item1, TimeFrame = trade.Item2, OrderDirection = OrderDirection.Buy, Quantity = 1, Type = OrderType.Market, Mode = OrderMode.Direct, Tif = TimeInForce.Day }, true);
                core.TradingManager.Flat(core.TradingManager.GetAccount(trade.Item1), trade.Item1);
            }

            var template = new TradingJournalTemplateItem { EntryDateTo = DateTime.Today.AddDays(2) };
            template.TimeFrames.Add(new TimeFrame(DatafeedHistoryPeriodicity.Minute, 5));
            var window = (Control)core.Plugins.OfType<TradingJournalManager>().Single().Restore(new TradingJournalWorkspaceItemState { WorkspaceContext = "Default", Template = template }, null);
            var rows = Descendants(window).OfType<DataGridView>().Single(g => g.Name == "grdTrades").Rows.Cast<DataGridViewRow>();
            Assert.Equal(new object[] { "ABC" }, rows.Select(r => r.Cells["Instrument"].Value));
        }

        /// <summary>
        /// The weekly profit panel names a week by its ISO year and number: the week of Monday 29 December 2025
        /// is week 1 of 2026.
        /// </summary>
        [Fact]
        public void WeeklyPanelNamesALateDecemberWeekAsWeekOneOfTheNextYear()
        {
            var assembly = typeof(TradingJournalManager).Assembly;
            var type = assembly.GetType("ValmeTor.TradingJournal.Summary.CtlPeriodPnL");
            var weekly = Enum.Parse(assembly.GetType("ValmeTor.TradingJournal.Summary.PeridPnL"), "Weekly");
            var panel = (Control)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { null, weekly }, null);
            var itemType = assembly.GetType("ValmeTor.TradingJournal.TradingJournalItem");
            var items = Array.CreateInstance(itemType, 1);
            items.SetValue(Activator.CreateInstance(itemType), 0);
            itemType.GetProperty("TradeState").SetValue(items.GetValue(0), new TradeState { ExitTimestamp = new DateTime(2025, 12, 31) });
            type.GetMethod("Update", new[] { typeof(System.Collections.Generic.IEnumerable<>).MakeGenericType(itemType) }).Invoke(panel, new object[] { items });
            Assert.Equal("2026-W01", panel.Controls.OfType<Chart>().Single().Series[0].Points.Single().AxisLabel);
        }

        private static ACore Restart(string[] args)
        {
            var core = new ACore();
            core.Load(args);
            return core;
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }
    }
}
