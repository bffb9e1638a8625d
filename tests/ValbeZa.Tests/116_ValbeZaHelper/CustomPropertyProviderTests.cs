using System.ComponentModel;
using ValbeZa.Helper.Reflection;
using Xunit;

namespace ValbeZa.Tests.Helper
{
    public class CustomPropertyProviderTests
    {
        public class Sample
        {
            [Category("Orders"), DisplayName("Lot size"), ReadOnly(true)]
            public int Lot { get; set; }

            public string Name { get; set; }
        }

        [Fact]
        public void PropertiesTakeTheirAttributesAndWritesReachTheWrappedObject()
        {
            var sample = new Sample();
            var provider = new CustomPropertyProvider<Sample>(sample);
            var changed = 0;
            provider.PropertyValueChanged += (s, e) => changed++;

            PropertyDescriptorCollection properties = provider.GetProperties();
            PropertyDescriptor lot = properties["Lot"];
            PropertyDescriptor name = properties["Name"];
            name.SetValue(provider, "EURUSD");

            Assert.Equal("Lot size", lot.DisplayName);
            Assert.Equal("Orders", lot.Category);
            Assert.True(lot.IsReadOnly);
            Assert.Equal("Misc", name.Category);
            Assert.Equal("EURUSD", sample.Name);
            Assert.Equal(1, changed);
        }
    }
}
