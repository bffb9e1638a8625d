using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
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
            var formatter = new BinaryFormatter();
            using (var ms = new MemoryStream())
            {
                formatter.Serialize(ms, data);
                ms.Position = 0;
                var restored = (TradingOrderCustomData)formatter.Deserialize(ms);
                Assert.Equal(true, restored.GetData(TradingOrderCustomData.CopiedFromSocialNetwork));
            }
        }
    }
}
