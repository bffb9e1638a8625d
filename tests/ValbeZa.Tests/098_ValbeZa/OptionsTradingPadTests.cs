using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Moq;
using ValbeZa.ChartManager.Options;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    /// <summary>
    /// The options pad beside a chart: its provider refuses it without the options-trading licence; the pad lists the
    /// chart instrument's chain from the options manager at its closest monthly expiration, and Buy Put buys the
    /// picked strike's put through the trading manager, good till the option's expiry.
    /// </summary>
    public class OptionsTradingPadTests
    {
        [Fact]
        public void PadListsTheMonthlyChainAndBuysThePickedStrikesPut()
        {
            var core = new Mock<ICore>();
            var underlying = new Instrument(core.Object) { Symbol = "UND", InstrumentType = InstrumentType.Stock };
            DateTime weekly = DateTime.Today.AddDays(3), monthly = DateTime.Today.AddDays(10);
            Func<DateTime, double, ICallPutOptionPair> pair = (expiry, strike) => Mock.Of<ICallPutOptionPair>(p => p.Strike == strike
                && p.CallOption == new Instrument(core.Object) { Symbol = "C" + strike, OptionInfo = new OptionParameter(expiry, strike, OptionType.Call) }
                && p.PutOption == new Instrument(core.Object) { Symbol = "P" + strike, OptionInfo = new OptionParameter(expiry, strike, OptionType.Put) });
            var chain = Mock.Of<IOptionsChain>(c => c.IsValid && c.MasterInstrument == underlying
                && c.Options == new Dictionary<DateTime, IList<ICallPutOptionPair>> { { weekly, new[] { pair(weekly, 105) } }, { monthly, new[] { pair(monthly, 110), pair(monthly, 100) } } }
                && c.ExpiryList == new List<DateTime> { weekly, monthly } && c.RegularExpiryList == new List<DateTime> { monthly });
            core.Setup(c => c.InstrumentManager.OptionsManager.GetOptionChainAsync(underlying, false)).Returns(Task.FromResult(chain));
            var trading = new Mock<ITradingManager>();
            trading.Setup(t => t.CanTrade(It.IsAny<IInstrument>())).Returns(true);
            Order4Place placed = null;
            trading.Setup(t => t.SubmitOrder(It.IsAny<Order4Place>(), true)).Callback<Order4Place, bool>((o, m) => placed = o).Returns(Mock.Of<ITradingOrder>());
            core.Setup(c => c.TradingManager).Returns(trading.Object);
            var provider = new OptionsTradingPadProvider();
            provider.Init(core.Object);
            Assert.False(provider.CheckLicense());

            using (var form = new Form())
            {
                var pad = provider.CreateTradingPad(OptionsTradingPadProvider.PluginId, null, null);
                form.Controls.Add((Control)pad);
                form.Show();
                pad.SetParameters(null, underlying, new TimeFrame(DatafeedHistoryPeriodicity.Day, 1));
                var options = ((Control)pad).Controls.OfType<TableLayoutPanel>().Single();
                Assert.Equal(new[] { "C100", "P100", "C110", "P110" }, options.Controls.OfType<Button>().Select(b => ((IInstrument)b.Tag).Symbol));

                options.Controls.OfType<Button>().First(b => ((IInstrument)b.Tag).Symbol == "C110").PerformClick();
                var all = Descendants((Control)pad).ToList();
                all.OfType<CheckBox>().Single(c => c.Text == "Order entry").Checked = true;
                all.OfType<Button>().Single(b => b.Text == "Buy Put 110").PerformClick();

                Assert.Equal("P110", placed.Instrument.Symbol);
                Assert.Equal(OrderDirection.Buy, placed.OrderDirection);
                Assert.Equal(1, placed.Quantity);
                Assert.Equal(TimeInForce.Gtd, placed.Tif);
                Assert.Equal(monthly, placed.Gtd.Date);
            }
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }
    }
}
