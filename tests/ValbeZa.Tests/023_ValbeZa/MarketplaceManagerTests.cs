using System;
using System.IO;
using System.Reflection;
using ValbeZa.Core;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.MarketplaceManager
{
    /// <summary>
    /// The core's marketplace manager gives each instrument its exchange's schedule from the shipped exchange data.
    /// </summary>
    public class MarketplaceManagerTests
    {
        private readonly ACore _core = new ACore();
        private readonly string _root = Path.Combine(Path.GetTempPath(), "valbeza-marketplace-" + Guid.NewGuid().ToString("N"));

        public MarketplaceManagerTests()
        {
            Directory.CreateDirectory(Path.Combine(_root, "User", "Config"));
            // The user's kept state, which the manager reads instead of the shipped schedules: Tokyo flattens from 14:45 and reverses from 14:30.
            File.WriteAllText(Path.Combine(_root, "User", "Config", "Marketplace.xml"),
                "<MarketplaceState><Exchanges><ExchangeDescription Exchange=\"Tse\" TimeZoneId=\"Asia/Tokyo\"><MarketOpen>0001-01-01T09:00:00</MarketOpen>" +
                "<SessionClose>0001-01-01T15:00:00</SessionClose><Reversal>0001-01-01T14:30:00</Reversal><FlattenPositions>0001-01-01T14:45:00</FlattenPositions>" +
                "<TradeFreeSessions><TradingFreeTimePeriod IsFlat=\"true\"><From>0001-01-01T11:30:00</From><To>0001-01-01T12:30:00</To></TradingFreeTimePeriod></TradeFreeSessions>" +
                "</ExchangeDescription><ExchangeDescription Exchange=\"Globex\" TimeZoneId=\"America/Chicago\"><MarketOpen>0001-01-01T17:00:00</MarketOpen>" +
                "<SessionClose>0001-01-01T16:00:00</SessionClose></ExchangeDescription></Exchanges></MarketplaceState>");
            _core.Load(new[] { "-u", Path.Combine(_root, "User"), "-d", Path.Combine(_root, "Data"), "-s" });
        }

        /// <summary>A Tokyo time on a Wednesday, in this machine's time.</summary>
        private static DateTime Tokyo(int hour, int minute, int day = 15)
        {
            var tokyo = TimeZoneInfo.FindSystemTimeZoneById("Asia/Tokyo");
            return TimeZoneInfo.ConvertTime(new DateTime(2025, 1, day, hour, minute, 0), tokyo, TimeZoneInfo.Local);
        }

        [Fact]
        public void InstrumentOnTokyoIsOpenInItsHoursButNotAtLunchAtTheWeekendOrAfterTheClose()
        {
            var instrument = new Instrument(_core) { Symbol = "7203", Exchange = Exchanges.Tse };
            var marketplace = _core.MarketplaceManager;
            Assert.NotNull(marketplace);

            Assert.Equal(new TimeSpan(9, 0, 0), instrument.ExchangeDescription.OriginalTradingHours.StartTime);
            Assert.Equal(Tokyo(9, 0).TimeOfDay, instrument.GetTradingHours().StartTime);
            Assert.True(marketplace.IsMarketOpen(instrument, Tokyo(10, 0)));
            Assert.True(instrument.IsInMarketHours(Tokyo(14, 59)));
            Assert.False(marketplace.IsMarketOpen(instrument, Tokyo(12, 0)));
            Assert.True(marketplace.IsTradeFreeSession(Exchanges.Tse, Tokyo(12, 0)));
            Assert.False(marketplace.IsMarketOpen(instrument, Tokyo(15, 30)));
            Assert.False(marketplace.IsMarketOpen(instrument, Tokyo(10, 0, day: 18)));
        }

        [Fact]
        public void KeptScheduleFlattensFromItsFlattenTimeAndInAFlatTradeFreeSessionAndReversesFromItsReversalTime()
        {
            var marketplace = _core.MarketplaceManager;
            Assert.False(marketplace.IsToFlatten(Exchanges.Tse, Tokyo(14, 40)));
            Assert.True(marketplace.IsToFlatten(Exchanges.Tse, Tokyo(14, 50)));
            Assert.True(marketplace.IsToFlatten(Exchanges.Tse, Tokyo(12, 0)));
            Assert.False(marketplace.IsReversalTime(Exchanges.Tse, Tokyo(14, 0)));
            Assert.True(marketplace.IsReversalTime(Exchanges.Tse, Tokyo(14, 35)));
            Assert.Null(marketplace.GetExchangeDescription(Exchanges.Nyse));
        }

        [Fact]
        public void SessionAcrossMidnightIsOpenFromItsEveningOpenToTheNextDaysClose()
        {
            // Globex opens at 17:00 and closes at 16:00 the next day, Chicago time (7:00 and 9:00 in Tokyo on the 16th are 16:00 and 18:00 on the 15th in Chicago).
            var instrument = new Instrument(_core) { Symbol = "ES", Exchange = Exchanges.Globex };
            Assert.True(_core.MarketplaceManager.IsMarketOpen(instrument, Tokyo(9, 0, day: 16)));
            Assert.False(_core.MarketplaceManager.IsMarketOpen(instrument, Tokyo(7, 30, day: 16)));
        }

        [Fact]
        public void ExchangeWithoutScheduleIsAlwaysOpenAndNeverFlattens()
        {
            var instrument = new Instrument(_core) { Symbol = "X", Exchange = Exchanges.Kiev };
            Assert.Null(instrument.ExchangeDescription);
            Assert.True(_core.MarketplaceManager.IsMarketOpen(instrument, Tokyo(3, 0, day: 18)));
            Assert.False(_core.MarketplaceManager.IsToFlatten(Exchanges.Kiev, Tokyo(3, 0)));
        }

        [Fact]
        public void ExchangeSettingsPageSavesAnEditedScheduleThatTheNextStartReadsBack()
        {
            var marketplace = (global::ValbeZa.MarketplaceManager.MarketplaceManager)_core.MarketplaceManager;
            var pageType = marketplace.GetType().Assembly.GetType("ExchangeSettings.ExchangeDescriptionForm", true);
            using (var page = (GuiSettingsBaseControl)Activator.CreateInstance(pageType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { marketplace }, null))
            {
                page.LoadSettings();
                // The page's grid is bound to the descriptions it loaded: an edit of Tokyo's flatten time lands in the bound row.
                var tokyo = (global::ValbeZa.MarketplaceManager.ExchangeDescription)marketplace.GetExchangeDescription(Exchanges.Tse);
                tokyo.FlattenPositions = new DateTime(1, 1, 1, 14, 0, 0);
                page.SaveSettings();
            }

            var next = new ACore();
            next.Load(new[] { "-u", Path.Combine(_root, "User"), "-d", Path.Combine(_root, "Data"), "-s" });
            Assert.True(next.MarketplaceManager.IsToFlatten(Exchanges.Tse, Tokyo(14, 10)));
        }
    }
}
