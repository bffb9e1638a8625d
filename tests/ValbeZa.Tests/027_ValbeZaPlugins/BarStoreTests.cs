using System;
using System.Linq;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.Plugins
{
    public class BarStoreTests
    {
        private static Bar At(int minute, double close)
        {
            return new Bar(new DateTime(2024, 1, 2, 9, minute, 0), close, close, close, close, 1);
        }

        /// <summary>
        /// An update replaces the bar of its time or takes its place in time, with the tick counts;
        /// out-of-order bars are sorted (repeats dropped when asked) and a trim keeps the newest bars.
        /// </summary>
        [Fact]
        public void UpdatesKeepTheBarsInTimeOrder()
        {
            IBarStore store = new BarStore(null, null);
            store.ApplyUpdate(new BarsStoreIncrementalUpdate(At(31, 10)) { Ticks4LastBar = 1, TotalTicks = 1 });
            store.ApplyUpdate(new BarsStoreIncrementalUpdate(At(33, 12)));
            store.ApplyUpdate(new BarsStoreIncrementalUpdate(At(33, 13)) { Ticks4LastBar = 2, TotalTicks = 3 });
            store.ApplyUpdate(new BarsStoreIncrementalUpdate(At(32, 11)) { Ticks4LastBar = 2, TotalTicks = 4 });

            Assert.Equal(new double[] { 10, 11, 13 }, store.Select(b => b.Close).ToArray());
            Assert.Equal(4, store.TotalTicks);
            Assert.Equal(1, store.BinarySearch(At(32, 0).Timestamp));
            Assert.Equal(~3, store.BinarySearch(At(40, 0).Timestamp));

            store.Add(At(30, 9));
            store.Add(At(31, 15));
            store.EnsureOrder(DataSortOrder.AscendingNoDuplicates);
            Assert.Equal(new double[] { 9, 15, 11, 13 }, store.Select(b => b.Close).ToArray());

            Assert.Equal(0, store.Trim(5, 2));
            Assert.Equal(2, store.Trim(4, 2));
            Assert.Equal(new double[] { 11, 13 }, store.Select(b => b.Close).ToArray());
        }
    }
}
