using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Plugins
{
    public class TradingOrderCustomDataTests
    {
        [Fact]
        public void BinaryDeserializationKeepsTheItems()
        {
            var data = new TradingOrderCustomData();
            data.AddData(TradingOrderCustomData.CopiedFromSocialNetwork, true);

            var restored = TradingOrderCustomData.RestoreFromBytesInBinary(data.Serialize());

            Assert.Equal(true, restored.GetData(TradingOrderCustomData.CopiedFromSocialNetwork));
        }
    }
}
