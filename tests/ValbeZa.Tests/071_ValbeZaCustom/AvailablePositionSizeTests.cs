using System;
using System.Threading;
using Moq;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia.Models;
using Xunit;

namespace ValbeZa.Tests.ValbeZaCustom
{
    public class AvailablePositionSizeTests
    {
        /// <summary>
        /// A stock last closing at 40 and an active challenge account with 10,000 of exposure: once the
        /// accounts have loaded in the background, a change of the trading datafeed shows 250 shares.
        /// </summary>
        [Fact]
        public void ShowsTheSharesTheAccountsExposureBuysAtTheLastClose()
        {
            var previous = CoreInstanse.Current;
            var trading = new Mock<ITradingManager>();
            var core = new Mock<ICore>();
            var api = new Mock<ApiManager>();
            api.SetupGet(a => a.Core).Returns(core.Object);
            core.SetupGet(c => c.ApiManager).Returns(api.Object);
            core.SetupGet(c => c.TradingManager).Returns(trading.Object);
            CoreInstanse.SetCore(core.Object);
            try
            {
                var account = new TraderChallengeAccount("TC1") { PositionSizeLimit = 10000 };
                account.ChallengeProperties.ExpirationDate = DateTimeOffset.Now.AddDays(30);
                ZendaRiaApi.AddTradingAccount(account);

                var store = new BarStore(null, null);
                for (int i = 0; i < 3; i++)
                    store.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), 38 + i, 41, 37, 38 + i, 100));
                var multiBars = new MultiBars(null, (IApiDataCombine)null);
                multiBars.AddBars(new Bars(store));
                var stock = new Instrument((ICore)null) { Symbol = "AAPL", InstrumentType = InstrumentType.Stock };
                var indicator = new AvailablePositionSize { MultiBars = multiBars, Instrument = stock };
                indicator.Update();

                for (int i = 0; i < 50 && indicator.Output != "Available Position Size Shares: 250"; i++)
                {
                    Thread.Sleep(20);
                    trading.Raise(t => t.TradingDatafeedChanged += null, new TradingDatafeedChangedEventArgs(null, null, true));
                }
                Assert.Equal("Available Position Size Shares: 250", indicator.Output);
            }
            finally
            {
                CoreInstanse.SetCore(previous);
            }
        }
    }
}
