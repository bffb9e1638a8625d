using System;
using ValbeZa.CoreComponents.FeatureMatrix;
using ValbeZa.Plugins.Features;
using Xunit;

namespace ValbeZa.Tests.CoreComponents
{
    public class FeatureManagerTests
    {
        private sealed class Feature : FeatureBase
        {
            private readonly string _name;

            public Feature(string name, bool isAvailable)
            {
                _name = name;
                Available = isAvailable;
            }

            public bool Available { get; set; }
            public override string Name => _name;
            public override bool IsAvailable => Available;
            public void Change(bool isAvailable) { Available = isAvailable; OnAvailabilityChanged(); }
        }

        [Fact]
        public void OnlyRegisteredAvailableFeaturesPassTheGate()
        {
            var manager = new FeatureManager();
            var orders = new Feature("Orders", true);
            var trades = new Feature("Trades", false);
            manager.RegisterFeature(orders);
            manager.RegisterFeature(trades);
            var changes = 0;
            manager.FeatureAvailabilityChanged += (s, e) => changes++;

            Assert.True(manager.IsFeatureAvailable("Orders"));
            Assert.False(manager.IsFeatureAvailable("Trades"));
            Assert.False(manager.IsFeatureAvailable("Unknown"));
            Assert.False(manager.IsFeaturesAvailable("Orders", "Trades"));
            manager.EnsureFeatureAvailable("Orders");
            Assert.Throws<InvalidOperationException>(() => manager.EnsureFeatureAvailable("Trades"));

            var ran = false;
            manager.ExecuteIfAvailableAsync("Trades", () => ran = true).Wait();
            Assert.False(ran);

            trades.Change(true);
            Assert.Equal(1, changes);
            manager.ExecuteIfAvailableAsync("Trades", () => ran = true).Wait();
            Assert.True(ran);
        }
    }
}
