using System;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Tests.TradingManager;
using Xunit;
using static ValbeZa.Tests.GuiManager.GuiManagerTests;

namespace ValbeZa.Tests.ValbeZaTradingGui
{
    public class ReplaceOrderDialogTests
    {
        /// <summary>
        /// The replace-order dialog shows a waiting buy limit order of the simulation account at its
        /// price; a new limit price and quantity given and OK moves the order there, and it fills when
        /// the price reaches the new limit.
        /// </summary>
        [Fact]
        public void ReplaceOrderDialogMovesTheLimitOrder()
        {
            string shownPrice = null;
            ITradingOrder order = null;
            double replacedPrice = 0;
            int replacedQuantity = 0;
            OrderState stateAt96 = 0, stateAt94 = 0;
            RunProgram(core =>
            {
                var instrument = new Instrument(core) { Symbol = "RPL", Name = "RPL", PointValue = 1 };
                core.InstrumentManager.SaveInstrument(instrument, null, default(ChangedInstrumentProperties));
                var quotes = TradingManagerTests.ConnectPaper(core, instrument, 100);
                order = core.TradingManager.SubmitOrder(new Order4Place { Instrument = instrument, OrderDirection = OrderDirection.Buy, Quantity = 1, Type = OrderType.Limit, Price = 95, Mode = OrderMode.Direct, Tif = TimeInForce.Day }, true);

                WhenShown(window =>
                {
                    var limit = Descendants(window).OfType<ValbeZa.ChartManager.OrderParameters.CtlOrderTypeParameters>().Single();
                    shownPrice = limit.LimitPrice;
                    limit.LimitPrice = 94.5.ToString(System.Globalization.CultureInfo.CurrentCulture);
                    Descendants(window).OfType<NumericUpDown>().Single().Value = 2;
                    Descendants(window).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                });
                ValbeZa.TradingGui.TradingGui.Current.ShowReplaceOrderDialog(order);
                replacedPrice = order.Price;
                replacedQuantity = order.Quantity;
                quotes.Quote(instrument, 96);
                stateAt96 = order.State;
                quotes.Quote(instrument, 94);
                stateAt94 = order.State;
            });

            Assert.Equal(95.0.ToString(System.Globalization.CultureInfo.CurrentCulture), shownPrice);
            Assert.Equal(94.5, replacedPrice, 6);
            Assert.Equal(2, replacedQuantity);
            Assert.NotEqual(OrderState.Filled, stateAt96);
            Assert.Equal(OrderState.Filled, stateAt94);
        }
    }
}
