using System.ComponentModel;
using ValbeZa.API.Backtesting;
using Xunit;

namespace ValbeZa.Tests.ValbeZaAPI
{
    public class ResourceLabelTests
    {
        /// <summary>
        /// The backtest settings grid of Strategy Handling names its rows from the API's embedded resources.
        /// </summary>
        [Fact]
        public void BacktestSettingsGridShowsLabelsNotResourceKeys()
        {
            PropertyDescriptor buyingPower = TypeDescriptor.GetProperties(new BacktestingSettings())["BuyingPower"];
            Assert.Equal("Buying power", buyingPower.DisplayName);
        }
    }
}
