using System;
using System.IO;
using System.Linq;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Rithmic
{
    public class RithmicDatafeedTests
    {
        /// <summary>
        /// The core creates the Rithmic plug-in; its connect panel gives back the login, system and options it was
        /// set up with; connected through the realtime manager, the datafeed creates the R|API+ engine with them,
        /// which the library's stand-in refuses (no server answers): the connect logs the engine's failure and the
        /// code's "not initialized" message, and the connection stays disconnected.
        /// </summary>
        [Fact]
        public void RefusedEngineLeavesTheFeedDisconnected()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-rithmic-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var manager = (IDatafeedManager)core.GetPluginById(new Guid("EBB045B6-0C5A-49e0-8F48-1292C3834971"));

            var panel = manager.CreateConnectParamsControl();
            panel.ConnectParameters = new DatafeedConnectParameters
            {
                { "UserName", "trader" }, { "Password", "secret" }, { "SystemType", "Rithmic Paper Trading - Europe" }, { "Log", "True" }
            };
            Assert.True(panel.CheckIsValid());
            var parameters = panel.ConnectParameters;
            Assert.Equal("trader", parameters.GetAsString("UserName"));
            Assert.Equal("Rithmic Paper Trading - Europe", parameters.GetAsString("SystemType"));
            Assert.Equal("True", parameters.GetAsString("Log"));

            // The realtime manager connects the account's datafeed as the program does; a feed that stays
            // disconnected is not taken as connected.
            var connection = new AccountConnection { ConnectionName = "Rithmic", DatafeedManager = manager, DatafeedParameters = parameters };
            var since = DateTime.Now.AddSeconds(-1);
            core.RealtimeManager.ConnectDatafeedAsync(connection, true, false).Wait();

            Assert.False(core.RealtimeManager.IsAccountConnectionConnected(connection));
            var errors = core.Log.GetMessages(since, DateTime.Now.AddSeconds(1), new[] { InfoLogLevel.Error })
                .Where(m => m.Source == "Rithmic").Select(m => m.Message).ToList();
            Assert.Contains(errors, m => m.StartsWith("API initalize error: System.InvalidOperationException: R|API+ engine: no server answers for application ValbeZa (RAPIPlus)."));
            Assert.Contains("Cannot perform connect for ValbeZa RithmicRAPIPlus datafeed if API is not initialized!", errors);
        }

        /// <summary>The datafeed the core's Rithmic plug-in creates, and an instrument of the exchange's.</summary>
        private static IDatafeed CreateFeed(out ACore core, out Instrument instrument)
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-rithmic-" + Guid.NewGuid().ToString("N"));
            core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            var manager = (IDatafeedManager)core.GetPluginById(new Guid("EBB045B6-0C5A-49e0-8F48-1292C3834971"));
            var feed = manager.CreateDatafeed(new AccountConnection { ConnectionName = "Rithmic", DatafeedManager = manager });
            instrument = new Instrument(core) { Symbol = "ES", Exchange = Exchanges.Globex, Expiry = new DateTime(2026, 12, 18) };
            return feed;
        }

        /// <summary>
        /// The datafeed names a platform future (its root and expiry) to the engine as the broker's contract: the
        /// root, the expiry's month letter and the last digit of its year.
        /// </summary>
        [Fact]
        public void AFutureIsSubscribedUnderItsContractSymbol()
        {
            var feed = CreateFeed(out var core, out _);
            var since = DateTime.Now.AddSeconds(-1);

            ((IDatafeedLevel1)feed).Subscribe(new Instrument(core) { Symbol = "NQ", Exchange = Exchanges.Globex, Expiry = new DateTime(2027, 3, 19) });

            var errors = core.Log.GetMessages(since, DateTime.Now.AddSeconds(1), new[] { InfoLogLevel.Error })
                .Where(m => m.Source == "Rithmic").Select(m => m.Message).ToList();
            Assert.Contains("NQH7@Globex: cannot change the market-data subscription (TopOfBook, ByLastTrade) if API is not initialized!", errors);
        }

        /// <summary>
        /// Unsubscribing Level 1 keeps what another stream of the instrument still needs and says which: Level 2
        /// first, then Time and Sales. Each change goes to the engine, which a refused connect never created.
        /// </summary>
        [Fact]
        public void UnsubscribingLevel1ReportsTheStreamStillSubscribed()
        {
            var feed = CreateFeed(out var core, out var instrument);
            var since = DateTime.Now.AddSeconds(-1);

            ((IDatafeedLevel1)feed).Subscribe(instrument);
            ((IDatafeedLevel2)feed).SubscribeLevel2(instrument);
            ((IDatafeedTimeSales)feed).SubscribeTimeSales(instrument);
            Assert.Equal(SubscribeType.Level2, ((IDatafeedLevel1)feed).UnSubscribe(instrument));
            Assert.Equal(SubscribeType.None, ((IDatafeedLevel2)feed).UnsubscribeLevel2(instrument));
            ((IDatafeedLevel1)feed).Subscribe(instrument);
            Assert.Equal(SubscribeType.TimeAndSales, ((IDatafeedLevel1)feed).UnSubscribe(instrument));
            Assert.Equal(SubscribeType.None, ((IDatafeedTimeSales)feed).UnsubscribeTimeSales(instrument));

            var errors = core.Log.GetMessages(since, DateTime.Now.AddSeconds(1), new[] { InfoLogLevel.Error })
                .Where(m => m.Source == "Rithmic").Select(m => m.Message).ToList();
            Assert.Contains("ESZ6@Globex: cannot change the market-data subscription (TopOfBook, ByLastTrade) if API is not initialized!", errors);
        }

        /// <summary>
        /// An option-chain request completes: without options known for the instrument, with none.
        /// </summary>
        [Fact]
        public void OptionParametersRequestCompletes()
        {
            var feed = CreateFeed(out _, out var instrument);
            var request = ((ValbeZa.Plugins.Instruments.IDatafeedOptionInstruments)feed).GetAvailableOptionsParametersAsync(instrument, System.Threading.CancellationToken.None);
            Assert.True(request.Wait(5000));
            Assert.Null(request.Result);
        }

        /// <summary>
        /// The datafeed the plug-in creates is a broker and a history source. Without an engine an order is not
        /// sent (the code's "not initialized" message); a tick request from 90 days ago is cut to the last 30 days,
        /// and is answered through its callback with a bar store of the request's instrument.
        /// </summary>
        [Fact]
        public void OrdersAndHistoryWithoutAnEngine()
        {
            var feed = CreateFeed(out var core, out var instrument);
            var since = DateTime.Now.AddSeconds(-1);

            ((IDatafeedOrders)feed).SubmitOrder(new Moq.Mock<ITradingOrder>().Object);
            var errors = core.Log.GetMessages(since, DateTime.Now.AddSeconds(1), new[] { InfoLogLevel.Error })
                .Where(m => m.Source == "Rithmic").Select(m => m.Message).ToList();
            Assert.Contains("Rithmic API is not Initialized", errors);

            var request = new DatafeedHistoryRequest(instrument, new TimeFrame(DatafeedHistoryPeriodicity.Tick, 1), DateTime.UtcNow.AddDays(-90), DateTime.UtcNow);
            ValbeZa.Rithmic.RAPIPlus.RithmicDatafeed.GetCorrectStartEndDt4HistRequest(request, out var isTicks, out var start, out _);
            Assert.True(isTicks);
            Assert.Equal(DateTime.UtcNow.Date.AddDays(-30), start);
            var answered = new System.Threading.ManualResetEventSlim();
            IBarStore bars = null;
            ((IDatafeedHistory)feed).AsyncGetHistory(1, request, (f, id, r, b) => { bars = b; answered.Set(); });
            Assert.True(answered.Wait(10000));
            Assert.Same(instrument, bars.Instrument);
        }
    }
}