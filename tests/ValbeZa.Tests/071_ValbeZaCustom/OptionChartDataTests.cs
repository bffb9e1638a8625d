using System;
using System.Collections.Generic;
using System.Reflection;
using Moq;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Custom.Indicators;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaCustom
{
    public class OptionChartDataTests
    {
        /// <summary>
        /// Started again, as each new set of bars from the chart starts it (ApiDataCombineBase.Update), then closed:
        /// the indicator no longer hears the realtime manager's datafeeds connect.
        /// </summary>
        [Fact]
        public void RestartedThenDisposedHearsNoMoreConnects()
        {
            var previous = CoreInstanse.Current;
            var handlers = new List<EventHandler<DatafeedConnectedEventArgs>>();
            var realtime = new Mock<IRealtimeManager>();
            realtime.SetupAdd(r => r.DatafeedConnected += It.IsAny<EventHandler<DatafeedConnectedEventArgs>>())
                .Callback<EventHandler<DatafeedConnectedEventArgs>>(h => handlers.Add(h));
            realtime.SetupRemove(r => r.DatafeedConnected -= It.IsAny<EventHandler<DatafeedConnectedEventArgs>>())
                .Callback<EventHandler<DatafeedConnectedEventArgs>>(h => handlers.Remove(h));
            var core = new Mock<ICore> { DefaultValue = DefaultValue.Mock };
            core.SetupGet(c => c.RealtimeManager).Returns(realtime.Object);
            CoreInstanse.SetCore(core.Object);
            try
            {
                var store = new BarStore(new Instrument((ICore)null) { Symbol = "AAPL" }, TimeFrame.Minute1);
                store.Add(new Bar(new DateTime(2026, 12, 1), 100, 101, 99, 100, 10));
                var multiBars = new MultiBars(null, (IApiDataCombine)null);
                multiBars.AddBars(new Bars(store));
                var indicator = new OptionChartData { MultiBars = multiBars };
                var onStart = typeof(ApiBase).GetMethod("OnStart", BindingFlags.NonPublic | BindingFlags.Instance);
                onStart.Invoke(indicator, null);
                onStart.Invoke(indicator, null);
                indicator.Dispose();
                Assert.Empty(handlers);
            }
            finally
            {
                CoreInstanse.SetCore(previous);
            }
        }
    }
}
