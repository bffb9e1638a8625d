using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ValbeZa.Core;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValmeTor.Base;
using ValmeTor.Platinum;
using ValmeTor.PreferenceManager;
using Xunit;

namespace ValbeZa.Tests.ValmeTor
{
    public class EveryEscortTests
    {
        /// <summary>
        /// Each escort that the hedge-escort window offers, created by the escort manager with its inputs set, runs on a
        /// long simulated position over 60 bars that swing between 96 and 104 (one low of 95.5 makes the slow pivot): a stop escort places its stop below the
        /// market, a target escort its target above (the pivot target at the swing high, the risk targets at the risk of
        /// the stop attached before), and the position stays open. Only the escorts without a rule of their own give none; each
        /// escort replaces the earlier one of its kind and its order.
        /// </summary>
        [Fact]
        public void EveryOfferedEscortRunsOnAPosition()
        {
            var core = HedgeEscortTests.Trade(out var instrument, out var quotes);
            var position = core.TradingManager.GetOpenedPosition(instrument);
            var window = new HedgeEscort(core);
            var none = new List<string>();
            var targets = new Dictionary<string, double>();
            foreach (var name in window.EscortNames())
            {
                var bars = new BarStore(instrument, TimeFrame.Day1);
                for (int i = 0; i < 60; i++)
                {
                    double mid = 100 + 3 * Math.Sin((i - 59) * Math.PI / 8);
                    bars.Add(new Bar(new DateTime(2024, 1, 1).AddDays(i), mid, mid + 1, mid - (i == 23 ? 1.5 : 1), mid + 0.5, 100));
                }
                var escort = new EscortManager(core).GetEscortObject(null, name.Substring(0, name.IndexOf('_') + 1), name);
                foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(escort))
                    if (!p.IsReadOnly && (p.PropertyType == typeof(int) || p.PropertyType == typeof(double)))
                        p.SetValue(escort, Convert.ChangeType(p.PropertyType == typeof(int) ? 3 : 0.5, p.PropertyType));
                var setup = escort is ITargetBase
                    ? window.AttachTargetEscort(position, (ITargetBase)escort, bars)
                    : window.AttachStopEscort(position, (IStopBase)escort, bars);
                if (setup == null)
                    none.Add(escort.GetType().Name);
                else if (escort is ITargetBase)
                    Assert.True((targets[escort.GetType().Name] = setup.GetTargetPrice1()) > 100.5, name);
                else
                    Assert.InRange(setup.InitialStop, 90, 100.5);
            }
            Assert.Equal(new[] { "Stop_InitialRisk", "Target_NoTarget" }, none);
            Assert.Equal(104, targets["Target_Pivot2Levels"], 6);
            Assert.NotNull(core.TradingManager.GetOpenedPosition(instrument));
            var working = core.TradingManager.RegisteredOrders.Where(o => o.State == OrderState.Working).ToList();
            Assert.Equal("Stop Limit", string.Join(" ", working.Select(o => o.Type).OrderBy(t => t)));
            Assert.Equal(104, working.Single(o => o.Type == OrderType.Limit).Price, 6);
        }
    }
}
