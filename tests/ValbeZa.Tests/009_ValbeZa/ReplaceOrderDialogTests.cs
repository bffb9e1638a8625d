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

        /// <summary>
        /// A waiting buy stop-limit order whose limit is set in ticks above its stop: a new stop and "2t" given in the
        /// replace-order dialog and OK put the limit two ticks above the new stop, not above the old one.
        /// </summary>
        [Fact]
        public void ReplaceOrderDialogPutsTheStopLimitOrdersLimitAboveTheNewStop()
        {
            double stop = 0, limit = 0;
            RunProgram(core =>
            {
                var instrument = new Instrument(core) { Symbol = "RPS", Name = "RPS", PointValue = 1, NativeTickSize = 0.25 };
                core.InstrumentManager.SaveInstrument(instrument, null, default(ChangedInstrumentProperties));
                TradingManagerTests.ConnectPaper(core, instrument, 100);
                var place = new Order4Place { Instrument = instrument, OrderDirection = OrderDirection.Buy, Quantity = 1, Type = OrderType.StopLimit, StopPrice = 105, Mode = OrderMode.Direct, Tif = TimeInForce.Day, CustomData = new TradingOrderCustomData() };
                StopLimitPriceBehavior behavior;
                place.Price = StopLimitPriceBehavior.ParseLimitPriceStr("1t", instrument, place.StopPrice, out behavior);
                StopLimitPriceBehavior.SetBehavior(place, behavior);
                var order = core.TradingManager.SubmitOrder(place, true);

                WhenShown(window =>
                {
                    var prices = Descendants(window).OfType<ValbeZa.ChartManager.OrderParameters.CtlOrderTypeParameters>().Single();
                    prices.StopPrice = 103;
                    prices.LimitPrice = "2t";
                    Descendants(window).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                });
                ValbeZa.TradingGui.TradingGui.Current.ShowReplaceOrderDialog(order);
                stop = order.StopPrice;
                limit = order.Price;
            });

            Assert.Equal(103, stop, 6);
            Assert.Equal(103.5, limit, 6);
        }
    }
}
