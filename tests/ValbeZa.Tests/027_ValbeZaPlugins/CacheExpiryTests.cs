using System;
using System.IO;
using System.Runtime.Serialization;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Plugins
{
    public class CacheExpiryTests
    {
        [Fact]
        public void ATimeSpanExpiryRoundTripsThroughADataContractOfTheBaseType()
        {
            var serializer = new DataContractSerializer(typeof(CacheExpiry));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, new CacheExpiryInTimeSpan(TimeSpan.FromMinutes(5)));
                stream.Position = 0;
                var read = Assert.IsType<CacheExpiryInTimeSpan>(serializer.ReadObject(stream));
                Assert.Equal(TimeSpan.FromMinutes(5), read.TimeSpan);
            }
        }
    }
}
