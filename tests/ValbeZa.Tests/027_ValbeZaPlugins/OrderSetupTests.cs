using System;
using System.IO;
using ValbeZa.Core;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Orders;
using ValbeZa.Tests.TradingManager;
using Xunit;

namespace ValbeZa.Tests.Plugins
{
    /// <summary>
    /// An order setup becomes an order on the simulation account, its prices in ticks from the base price.
    /// </summary>
    public class OrderSetupTests
    {
        private readonly ACore _core = new ACore();
        private readonly Instrument _instrument;
        private readonly TradingManagerTests.QuotesDatafeed _quotes;

        public OrderSetupTests()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-setup-" + Guid.NewGuid().ToString("N"));
            _core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            _instrument = new Instrument(_core) { Symbol = "ABC", Name = "ABC", PointValue = 1, InstrumentType = InstrumentType.Stock };
            _quotes = TradingManagerTests.ConnectPaper(_core, _instrument, 100);
        }

        private IAccount Paper => _core.TradingManager.GetAccount(_instrument);

        [Fact]
        public void SetupPlacesLimitOrderTicksBelowBasePriceThatFillsWhenPriceCrosses()
        {
            var setup = new OrderSetup { OrderDirection = OrderDirection.Buy, Type = OrderType.Limit, Mode = OrderMode.Direct, Quantity = new AbsoluteQuantity(3), Price = new TicksRelatedPrice(-4) };
            setup.CustomData = new TradingOrderCustomData { { "Note", "kept" } }.Serialize();

            var order4Place = setup.CreateOrder4Place(Paper, _instrument, null, 100, 0.25, null, 0);
            Assert.Equal(99, order4Place.Price, 6);
            Assert.Equal("ABC/Paper", order4Place.Name);
            Assert.Equal("kept", order4Place.CustomData.GetData("Note"));

            var order = _core.TradingManager.SubmitOrder(order4Place, true);
            _quotes.Quote(_instrument, 99.5);
            Assert.Equal(OrderState.Working, order.State);
            _quotes.Quote(_instrument, 98.75);
            Assert.Equal(OrderState.Filled, order.State);
            Assert.Equal(3, _core.TradingManager.GetOpenedPosition(_instrument).Quantity);
        }

        [Fact]
        public void OptionSetupStrikeLiesTicksFromBasePrice()
        {
            var option = new Instrument(_core) { Symbol = "ABC", Name = "ABC", PointValue = 1, NativeTickSize = 0.25, InstrumentType = InstrumentType.Option };
            var setup = new OrderSetup { OrderDirection = OrderDirection.Buy, Type = OrderType.Market, Mode = OrderMode.Direct, Quantity = new AbsoluteQuantity(1), OptionType = OptionType.Call, OptionStrike = new OptionStrike { TicksAmountToStrike = 4 } };
            Assert.Equal(101, setup.CreateOrder4Place(Paper, option, null, 100, 0.25, null, 0).Instrument.OptionInfo.Strike, 6);
        }

        [Fact]
        public void SetupWithoutQuantityOrWithOptionFieldsOnAStockIsRefused()
        {
            Assert.Throws<ArgumentNullException>(() => new OrderSetup().CreateOrder4Place(Paper, _instrument, null, 100, 0.25, null, 0));
            var option = new OrderSetup { Quantity = new AbsoluteQuantity(1), OptionType = OptionType.Call };
            Assert.Throws<Exception>(() => option.CreateOrder4Place(Paper, _instrument, null, 100, 0.25, null, 0));
        }
    }
}
